/*
 * Sends one promo code to the server and hands the reply back as a PromoCodeResult. Inject stores
 * the code, SetupMessage puts it into the message as its only value, and ParseData leaves a
 * success callback for the base service to run.
 */
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;
using PlayerIOClient;

internal sealed class ApplyPromoCodeRequest : BaseService, IServiceRequest<string>, IAnswerOnComplete<PromoCodeResult>, IPromoCodeRequest, Svelto.ServiceLayer.IServiceRequest
{
    private string promoCode;
    public ApplyPromoCodeRequest() : base(ServiceOperationCode.APPLY_PROMO_CODE, 0)
    {
    }
    protected override Message SetupMessage()
    {
        Message message = Message.Create(StringPool.GetString(-685558751));
        message.Add(promoCode);
        return message;
    }
    protected override void ParseData(Message message)
    {
        // The reply is read only when this callback runs: index 0 is the success flag and index 1
        // the text. If no answer or no succeed handler was set, it does nothing.
        _onSuccessCallback = delegate()
        {
            if ((_answer as IServiceAnswer<PromoCodeResult>) != null && (_answer as IServiceAnswer<PromoCodeResult>).succeed != null)
            {
                bool success = message.GetBoolean(0u);
                string text = message.GetString(1u);
                (_answer as IServiceAnswer<PromoCodeResult>).succeed(new PromoCodeResult
                {
                    success = success,
                    text = text
                });
            }
        };
    }
    public void Inject(string code)
    {
        promoCode = code;
    }
    public IServiceRequest SetAnswer(IServiceAnswer<PromoCodeResult> answer)
    {
        _answer = answer;
        return this;
    }
}
