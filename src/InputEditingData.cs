/// <summary>
/// One frame's build-mode input, an axis value for each EditingInputAxis.
/// </summary>
internal sealed class InputEditingData
{
	readonly float[] _axes = new float[System.Enum.GetValues(typeof(EditingInputAxis)).Length];

	public float this[EditingInputAxis axis]
	{
		get { return _axes[(int)axis]; }
		set { _axes[(int)axis] = value; }
	}
}
