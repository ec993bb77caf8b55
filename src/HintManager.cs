using System.Collections.Generic;
using Svelto.Ticker;

/// <summary>
/// Runs the match's tutorial hints: one for each hint type, in order, the first one left shown.
/// A reported event marks the hints waiting on it done; they leave the list on the next tick, so
/// the list does not change under a caller walking it.
/// </summary>
internal sealed class HintManager : ITickable
{
	public readonly List<Hint> hints = new List<Hint>();

	public HintManager()
	{
		foreach (HintType type in System.Enum.GetValues(typeof(HintType)))
			hints.Add(new Hint(type, type));
		hints[0].IsActive = true;
	}

	/// <summary>
	/// Whether a hint still waits on the event.
	/// </summary>
	public bool IsPending(HintType type)
	{
		foreach (Hint hint in hints)
		{
			if (!hint.IsDone && hint.IsOfType(type))
				return true;
		}
		return false;
	}

	/// <summary>
	/// Whether no hint waits on the event any more.
	/// </summary>
	public bool IsCompleted(HintType type)
	{
		return !IsPending(type);
	}

	/// <summary>
	/// Reports the event: the hints waiting on it are done.
	/// </summary>
	public void Report(HintType type, int value)
	{
		foreach (Hint hint in hints)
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
		hints.RemoveAll(delegate(Hint hint) { return hint.IsDone; });
		if (hints.Count > 0)
			hints[0].IsActive = true;
	}
}
