/// <summary>
/// The robot shop as the GUI navigator sees it: a screen that opens and closes.
/// </summary>
internal interface IRobotShopView : ScoreBaseView
{
}
