/*
 * Sends the wallet operation with no arguments and reads the reply by fixed position, index 0 then
 * index 1, into the Balance it passes to Succeed.
 */
using PlayerIOClient;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;

/// <summary>
/// Loads the wallet: the reply carries the cubes, then the credits.
/// </summary>
internal sealed class LoadWalletRequest : BaseService, IServiceRequest, IAnswerOnComplete<Balance>
{
	public LoadWalletRequest() : base(ServiceOperationCode.LOAD_WALLET)
	{
	}

	public IServiceRequest SetAnswer(IServiceAnswer<Balance> answer)
	{
		_answer = answer;
		return this;
	}

	protected override Message SetupMessage()
	{
		return Message.Create(ServiceOperationCode.LOAD_WALLET.ToString());
	}

	protected override void ParseData(Message message)
	{
		Balance balance = new Balance(message.GetUInt(0u), message.GetUInt(1u));
		Succeed(balance);
	}
}
