/// <summary>
/// The colour of a rental's countdown.
/// </summary>
internal enum CountdownState
{
	WHITE,
	AMBER,
	RED
}
