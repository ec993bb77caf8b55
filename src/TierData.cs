/*
 * Hands every listener the same list instances at once on registration, with no loading step.
 * Nothing in the class fills them, so listeners receive empty lists, and one listener's edits are
 * seen by later ones.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The tier tables; a match has them from the start.
/// </summary>
internal sealed class TierData : ITierData
{
	readonly List<float> _tierRatings = new List<float>();
	readonly List<uint> _tierMinimums = new List<uint>();
	readonly List<uint> _tierMaximums = new List<uint>();
	readonly List<string> _tierNames = new List<string>();
	readonly List<uint> _fusionShieldTiers = new List<uint>();

	public void RegisterOnTierDataLoaded(Action<List<float>, List<uint>, List<uint>, List<string>> onLoaded)
	{
		onLoaded(_tierRatings, _tierMinimums, _tierMaximums, _tierNames);
	}

	public void RegisterOnFusionShieldTierDataLoaded(Action<List<uint>> onLoaded)
	{
		onLoaded(_fusionShieldTiers);
	}
}
