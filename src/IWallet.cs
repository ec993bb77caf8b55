using System;

/// <summary>
/// The player's currencies. A listener hears the balance when the wallet next reports it.
/// </summary>
internal interface IWallet
{
	void AddWalletChangedListener(Action<uint, uint> listener);
	void RemoveWalletChangedListener(Action<uint, uint> listener);
	void SetBalance(Balance balance);
}
