/*
 * Registers callbacks for loaded tier data, delivered as four lists, and for fusion shield tier
 * data.
 */
using System;
using System.Collections.Generic;

public interface ITierData
{
    void RegisterOnTierDataLoaded(Action<List<float>, List<uint>, List<uint>, List<string>> onLoaded);
    void RegisterOnFusionShieldTierDataLoaded(Action<List<uint>> onLoaded);
}
