/// <summary>
/// The movement class of a build entry.
/// </summary>
internal enum MovementCategory
{
	NotMovement,
	Wing,
	Hover,
	Legs,
	TankTracks,
	Rotors,
	Wheel
}
