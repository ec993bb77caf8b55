using Svelto.Command;

/// <summary>
/// A command run with a network event's payload: Chain keeps the payload for Execute.
/// </summary>
internal abstract class PayloadCommand<TPayload> : CommandBase where TPayload : class
{
	protected TPayload payload;

	public ICommand Chain<T>(T data)
	{
		payload = data as TPayload;
		return this;
	}

	public abstract void Execute();
}
