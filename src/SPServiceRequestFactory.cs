/// <summary>
/// The service requests of an offline match: the same web services as online.
/// </summary>
internal sealed class SPServiceRequestFactory : OnlineServiceRequestFactory
{
}
