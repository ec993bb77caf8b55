/// <summary>
/// Audio events; AudioFabricEvent uses each member's name as the library's event name.
/// </summary>
internal enum AudioFabricGameEvents
{
	UIButtonSelect,
	MachineTeleportIn,
	MachineTeleportOut,
	DamagedCube,
	ExplodeRobot
}
