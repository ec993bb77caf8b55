/// <summary>
/// The state of a screen's show or hide animation.
/// </summary>
internal enum AnimationHandle
{
	Success,
	gam,
	gan
}
