using Svelto.ServiceLayer;

/// <summary>
/// Fetches the last battle's score.
/// </summary>
internal interface ScoreRequest : IServiceRequest, IAnswerOnComplete<BattleScoreData>
{
}
