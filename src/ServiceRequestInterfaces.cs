using Svelto.ServiceLayer;

// The backend requests' interfaces, as the service request factories map them.

internal interface IPromoCodeRequest : IServiceRequest<string>, IAnswerOnComplete<PromoCodeResult>
{
}

internal interface IEnterGameRequest : IServiceRequest<EnterGameParams>, IAnswerOnComplete<bool>
{
}

internal interface IPremiumFactorRequest : IServiceRequest, IAnswerOnComplete<PremiumFactorData>
{
}

internal interface ILeavePlatoonRequest : IServiceRequest, IAnswerOnComplete<PlatoonData>
{
}

internal interface IByteArrayRequest : IServiceRequest, IAnswerOnComplete<byte[]>
{
}
