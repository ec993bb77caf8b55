/*
 * Loads the income, premium and party factors. Once the shared ServiceCache holds them they are
 * served from there; otherwise a service request is sent. On a response, ParseData stores the
 * three factors in the cache and keeps a success callback carrying them. In both paths _Complete
 * marks the task done at full progress and notifies the OnComplete listeners with true.
 */
using System;
using Services.Web.PlayerIO;
using Svelto.ServiceLayer;
using Svelto.Tasks;
using PlayerIOClient;
using Message = PlayerIOClient.Message;

internal sealed class PremiumFactorRequest : BaseService, IAnswerOnComplete<PremiumFactorData>, IPremiumFactorRequest, IServiceRequest, IAbstractTask, ITask {
  Action<bool> _onComplete;

  public PremiumFactorRequest() : base(ServiceOperationCode.LOAD_INCOME_SCALES_PREMIUM_FACTOR) {
  }

  public bool isDone { get; private set; }

  public float progress { get; private set; }

  public IAbstractTask OnComplete(Action<bool> aAction) {
    // Listeners accumulate, and each one is called with true on completion.
    _onComplete += aAction;
    return this;
  }

  public IServiceRequest SetAnswer(IServiceAnswer<PremiumFactorData> aAnswer) {
    _answer = aAnswer;
    return this;
  }

  public override void Execute() {
    // ParseData writes into this holder, so it must exist before base.Execute sends the request.
    if (ServiceCache.PremiumFactors == null) {
      ServiceCache.PremiumFactors = new PremiumFactorCache();
    }

    // Only IncomeFactor is tested. A cache hit relies on the other two factors having been stored
    // with it, as ParseData does.
    if (!ServiceCache.PremiumFactors.IncomeFactor.HasValue) {
      base.Execute();
    } else {
      PremiumFactorData data = new PremiumFactorData();
      data.IncomeFactor = ServiceCache.PremiumFactors.IncomeFactor.Value;
      data.PremiumFactor = ServiceCache.PremiumFactors.PremiumFactor.Value;
      data.PartyFactor = ServiceCache.PremiumFactors.PartyFactor.Value;
      // On a cache hit the answer's succeed delegate is called immediately with the cached values.
      IServiceAnswer<PremiumFactorData> answer = _answer as IServiceAnswer<PremiumFactorData>;
      answer.succeed(data);
      _Complete();
    }
  }

  protected override Message SetupMessage() {
    return Message.Create(StringPool.GetString(-685553479), Guid.NewGuid().ToString());
  }

  protected override void ParseData(Message aMessage) {
    PremiumFactorData data = new PremiumFactorData();
    // The three factors are read from message positions 0, 1 and 2, in that order.
    data.IncomeFactor = aMessage.GetInt(0u);
    data.PremiumFactor = aMessage.GetInt(1u);
    data.PartyFactor = aMessage.GetInt(2u);
    ServiceCache.PremiumFactors.IncomeFactor = data.IncomeFactor;
    ServiceCache.PremiumFactors.PremiumFactor = data.PremiumFactor;
    ServiceCache.PremiumFactors.PartyFactor = data.PartyFactor;
    // The answer is not invoked here. The callback is stored in _onSuccessCallback, and when run
    // it skips a missing answer or succeed delegate.
    _onSuccessCallback = () => {
      IServiceAnswer<PremiumFactorData> answer = _answer as IServiceAnswer<PremiumFactorData>;
      if (answer != null && answer.succeed != null) {
        answer.succeed(data);
      }
    };
    _Complete();
  }

  void _Complete() {
    isDone = true;
    progress = 1f;
    if (_onComplete != null) {
      _onComplete(true);
    }
  }
}
