using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Asks the backend whether to welcome the player; the reply carries the flag. The session's
/// first request says so.
/// </summary>
internal sealed class WelcomeMessageRequest : BaseService, IWelcomeMessageRequest
{
	bool _initialRequest;

	public WelcomeMessageRequest() : base(ServiceOperationCode.GET_IS_FIRST_BATTLE)
	{
	}

	public IServiceRequest SetAnswer(IServiceAnswer<FriendInvite> answer)
	{
		_answer = answer;
		return this;
	}

	public void OnRequestComplete()
	{
		_initialRequest = true;
	}

	protected override Message SetupMessage()
	{
		return Message.Create(ServiceOperationCode.GET_IS_FIRST_BATTLE.ToString(), _initialRequest);
	}

	protected override void ParseData(Message message)
	{
		FriendInvite invite = new FriendInvite(message.GetBoolean(0u));
		Succeed(invite);
	}
}
