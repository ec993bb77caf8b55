using Svelto.IoC;

/// <summary>
/// Starts a match without a server: the loopback connection reports the server and the room as
/// connected at once.
/// </summary>
internal sealed class OfflineGameBootstrapper
{
	readonly IContainer _container;

	public OfflineGameBootstrapper(IContainer container)
	{
		_container = container;
	}

	public void Start()
	{
		ConnectionClient connectionClient = new ConnectionClient(new NetworkEventBus(), _container.Build<RoomEventDispatcher>());
		connectionClient.Connect(string.Empty, 0);
	}
}
