/// <summary>
/// OffScreen is the only style; TechTreePresenter returns it.
/// </summary>
internal enum TopBarStyle
{
	OffScreen
}
