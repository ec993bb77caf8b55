/*
 * Holds a caller's balance dictionary, keyed by cube type, by reference without copying it.
 */
using System.Collections.Generic;

internal sealed class CubeBalanceTable {
  public Dictionary<CubeTypeID, Balance> balances;

  public CubeBalanceTable(Dictionary<CubeTypeID, Balance> aBalances) {
    balances = aBalances;
  }
}
