/*
 * Computes a rent cost from a tier. The tier is capped at 5, and the cost is 1 for tiers 0 and 1
 * and equal to the tier above that. One more is added when addExtra is set, so results run from 1
 * to 6.
 */
using System;

internal static class RentPriceCalculator
  {
    private static uint maxTier;
    private static uint extraCost;

    static RentPriceCalculator()
    {
      RentPriceCalculator.maxTier = 5U;
      RentPriceCalculator.extraCost = 1U;
    }

    public static uint CalculateRentCost(bool addExtra, uint tier)
    {
      tier = Math.Min(tier, RentPriceCalculator.maxTier);
      int num1 = 1;
      uint num2;
      // For example, tier 9 is capped to 5, giving 1 + 4 = 5, or 6 with the extra.
      if (tier >= 2U)
      {
        uint num3 = tier - 1U;
        num2 = num3;
      }
      else
        num2 = 0U;
      int num4 = num1 + (int) num2;
      uint num5;
      if (!addExtra)
        num5 = 0U;
      else
        num5 = RentPriceCalculator.extraCost;
      return (uint) num4 + num5;
    }
  }
