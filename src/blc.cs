using System.Collections.Generic;

/// <summary>
/// The garage as the server holds it: the owned bays, the selected owned bay and rental, and
/// whether the rental is the one in use.
/// </summary>
internal sealed class blc
{
	public List<GarageSlotDependency> ziu = new List<GarageSlotDependency>();
	public uint ziv;
	public uint ziw;
	public bool zix;
}
