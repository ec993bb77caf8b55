namespace Mothership
{
	/// <summary>
	/// Shows and hides the hangar prop that a screen stands on.
	/// </summary>
	internal class MothershipPropActivator
	{
	}
}
