/*
 * Registers which concrete request class the factory creates for each request type. Some
 * registrations also carry a third type argument, such as a player dictionary, a byte array or a
 * uint.
 */
using System.Collections.Generic;
using Svelto.ServiceLayer;

internal sealed class ServiceRequestRegistry : ServiceRequestFactory, ConfigProvider, IServiceRequestFactory {
  public ServiceRequestRegistry() {
    AddRelation<ILoadPlayersRequest, LoadPlayersRequest, Dictionary<string, PlayerEntry>>();
    AddRelation<StatsRequest, LoadStatsRequest>();
    AddRelation<ILoadMachineRequest, LoadMachineRequest, byte[]>();
    AddRelation<ILoadBlueprintRequest, LoadBlueprintRequest, byte[]>();
    AddRelation<ILoadSettingsRequest, LoadSettingsRequest>();
    AddRelation<IByteArrayRequest, ByteArrayServiceRequest>();
    AddRelation<ILoadValueRequest, LoadValueRequest, uint>();
    AddRelation<ISaveRequest, SaveRequest>();
  }
}
