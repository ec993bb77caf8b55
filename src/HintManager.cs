using Svelto.Ticker;

/// <summary>
/// Runs the match's tutorial hints.
/// </summary>
internal sealed class HintManager : ITickable
{
	public void Tick(float deltaSec)
	{
	}
}
