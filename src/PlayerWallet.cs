using System;
using Svelto.IoC;
using Svelto.ServiceLayer;

/// <summary>
/// The player's wallet. Each new listener makes it load the balance from the server, and every
/// listener hears the balance loaded or set.
/// </summary>
internal sealed class PlayerWallet : IWallet
{
	[Inject] internal IServiceRequestFactory ServiceRequests { private get; set; }

	Action<uint, uint> walletChanged = delegate { };

	public void AddWalletChangedListener(Action<uint, uint> listener)
	{
		walletChanged += listener;
		LoadWalletRequest request = ServiceRequests.Create<LoadWalletRequest>();
		request.SetAnswer(new ServiceAnswer<Balance>(SetBalance, ErrorWindow.ShowStandardErrorWindow));
		request.Execute();
	}

	public void RemoveWalletChangedListener(Action<uint, uint> listener)
	{
		walletChanged -= listener;
	}

	public void SetBalance(Balance balance)
	{
		walletChanged(balance.cubes, balance.credits);
	}
}
