/// <summary>
/// One frame's character input, an axis value for each CharacterInputAxis.
/// </summary>
internal sealed class InputCharacterData
{
	readonly float[] _axes = new float[System.Enum.GetValues(typeof(CharacterInputAxis)).Length];

	public float this[CharacterInputAxis axis]
	{
		get { return _axes[(int)axis]; }
		set { _axes[(int)axis] = value; }
	}
}
