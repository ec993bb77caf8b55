/*
 * Keeps the service request factory passed in at construction and takes part in the physics tick
 * as a Svelto engine.
 */
using Svelto.ES;
using Svelto.ServiceLayer;
using Svelto.Ticker;

internal sealed class ServiceRequestFlow : IEngine, IPhysicallyTickable
{
	readonly IServiceRequestFactory _serviceRequestFactory;

	public ServiceRequestFlow(IServiceRequestFactory serviceRequestFactory)
	{
		_serviceRequestFactory = serviceRequestFactory;
	}

	public void PhysicsTick(float deltaSec)
	{
	}
}
