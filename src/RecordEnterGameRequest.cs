/*
 * Tells the server that the player entered a game and reports success back to a boolean answer.
 * The three game parameters come either from the constructor or from Inject, and SetupMessage
 * sends them in a fixed order.
 */
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;
using PlayerIOClient;

internal sealed class RecordEnterGameRequest : BaseService, IAnswerOnComplete<bool>, IServiceRequest<EnterGameParams>, IEnterGameRequest, Svelto.ServiceLayer.IServiceRequest
{
    private EnterGameParams enterGameParams;
    public RecordEnterGameRequest(EnterGameParams gameParams) : base(ServiceOperationCode.RECORD_ENTER_GAME)
    {
        enterGameParams = gameParams;
    }
    /// <summary>
    /// With this constructor the parameters stay unset until Inject is called, and SetupMessage
    /// reads their fields.
    /// </summary>
    public RecordEnterGameRequest() : base(ServiceOperationCode.RECORD_ENTER_GAME)
    {
    }
    public void Inject(EnterGameParams gameParams)
    {
        enterGameParams = gameParams;
    }
    public IServiceRequest SetAnswer(IServiceAnswer<bool> answer)
    {
        _answer = answer;
        return this;
    }
    protected override Message SetupMessage()
    {
        Message message = Message.Create(StringPool.GetString(-685551832));
        message.Add(enterGameParams.pwl);
        message.Add(enterGameParams.pwm);
        message.Add(enterGameParams.pwn);
        return message;
    }
    protected override void ParseData(Message message)
    {
        // The content of the reply is not read. On success the answer always gets true, or nothing
        // happens if no handler is set.
        _onSuccessCallback = delegate()
        {
            if ((_answer as IServiceAnswer<bool>) != null && (_answer as IServiceAnswer<bool>).succeed != null)
            {
                (_answer as IServiceAnswer<bool>).succeed(true);
            }
        };
    }
}
