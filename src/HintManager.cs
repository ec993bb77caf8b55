using System.Collections.Generic;
using Svelto.Ticker;

/// <summary>
/// Runs the match's tutorial hints: one for each hint type, in order, the first one left shown.
/// A reported event marks the hints waiting on it done; they leave the list on the next tick, so
/// the list does not change under a caller walking it.
/// </summary>
internal sealed class HintManager : ITickable
{
	public readonly List<Hint> wjp = new List<Hint>();

	public HintManager()
	{
		foreach (HintType type in System.Enum.GetValues(typeof(HintType)))
			wjp.Add(new Hint(type, type));
		wjp[0].IsActive = true;
	}

	/// <summary>
	/// Whether a hint still waits on the event.
	/// </summary>
	public bool wku(HintType type)
	{
		foreach (Hint hint in wjp)
		{
			if (!hint.IsDone && hint.IsOfType(type))
				return true;
		}
		return false;
	}

	/// <summary>
	/// Whether no hint waits on the event any more.
	/// </summary>
	public bool wkw(HintType type)
	{
		return !wku(type);
	}

	/// <summary>
	/// Reports the event: the hints waiting on it are done.
	/// </summary>
	public void wkv(HintType type, int value)
	{
		foreach (Hint hint in wjp)
		{
			if (!hint.IsDone && hint.IsOfType(type))
			{
				hint.IsDone = true;
				hint.IsActive = false;
				Utility.Console.Log("Hint " + type + " reported " + value);
			}
		}
	}

	public void Tick(float deltaSec)
	{
		wjp.RemoveAll(delegate(Hint hint) { return hint.IsDone; });
		if (wjp.Count > 0)
			wjp[0].IsActive = true;
	}
}
