using System.Collections.Generic;
using Svelto.ServiceLayer;

// The garage's service requests, each made by the hangar's request factory.

/// <summary>Loads the player's bays and which one is selected.</summary>
internal interface ILoadGarageDataRequest : IServiceRequest, IAnswerOnComplete<GarageData>
{
}

/// <summary>Loads the price of a new bay.</summary>
internal interface ILoadGarageSlotCostRequest : IServiceRequest, IAnswerOnComplete<uint>
{
}

/// <summary>Saves the selected bay.</summary>
internal interface ISetCurrentRobotRequest : IServiceRequest<SlotSelectionData>, IAnswerOnComplete<SlotSelectionData>
{
}

/// <summary>Uploads a bay's robot thumbnail.</summary>
internal interface ISaveRobotThumbnailRequest : IServiceRequest<RobotThumbnailData>
{
}

/// <summary>Loads the robot in a bay, with its cubes.</summary>
internal interface ILoadSlotRobotRequest : IServiceRequest<LoadSlotRobotData>, IAnswerOnComplete<SlotRobotData>
{
}
