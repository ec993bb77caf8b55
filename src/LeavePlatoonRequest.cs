/*
 * Asks the server to leave the current platoon and answers with the platoon state that results.
 * The request carries only its operation code, and the response decides whether the shared platoon
 * held in GameStateHolder is reset.
 */
using Services.Web.PlayerIO;
using PlayerIOClient;
using Svelto.ServiceLayer;

internal sealed class LeavePlatoonRequest : OperationRequestBase, IAnswerOnComplete<PlatoonData>, ILeavePlatoonRequest, IServiceRequest
{
    public LeavePlatoonRequest() : base(PlatoonOperationCode.LEAVE_PLATOON_FAILED, 0) {
    }
    protected override byte GetOperationCode()
    {
        return 13;
    }
    protected override void HandleResponse(ExitGames.Client.Photon.OperationResponse response)
    {
        string platoonId = (string)response.Parameters[16];
        // Local state is cleared only when the response names the platoon the player is in.
        // Otherwise the state is kept and is still reported as success.
        if (GameStateHolder.platoon.IsInPlatoon() && GameStateHolder.platoon.GetPlatoonId() == platoonId)
        {
            GameStateHolder.platoon = new PlatoonData();
        }
        (_answer as IServiceAnswer<PlatoonData>).succeed(GameStateHolder.platoon.Clone());
    }
    protected override ExitGames.Client.Photon.OperationRequest CreateOperationRequest()
    {
        return new ExitGames.Client.Photon.OperationRequest { OperationCode = GetOperationCode() };
    }
    public IServiceRequest SetAnswer(IServiceAnswer<PlatoonData> answer)
    {
        _answer = answer;
        return this;
    }
}
