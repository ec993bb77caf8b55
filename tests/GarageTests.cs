/*
 * Drives the hangar's garage screen end to end through the player loop, the player backend and
 * signal chains, and checks both the labels shown and the state the backend stored. Each test
 * builds a fresh world. The constructor clears the loop and starts the backend. OpenGarage builds
 * the hangar scene and clicks the garage open. Signal then plays the player's choices, and Texts
 * reads back every active label with a given name. Dispose clears the loop again, so no scene
 * outlives its test inside the "World" collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Backend;
using Mothership;
using Svelto.Context;
using Svelto.SignalChain;
using UnityEngine;
using Xunit;

[Collection("World")]
public class GarageTests : IDisposable
{
	/// <summary>
	/// Started anew for each test; tests change its garage and wallet directly to set up a case,
	/// and read them back to verify what was saved.
	/// </summary>
	readonly PlayerBackend backend;

	public GarageTests()
	{
		// Clearing first drops objects and queued frames left by an earlier test before a new
		// backend starts.
		PlayerLoop.Clear();
		backend = PlayerBackend.Start();
	}

	/// <summary>Starts the hangar scene as the host does, runs its first frames and opens the garage with its button.</summary>
	void OpenGarage()
	{
		new GameObject("MainHangar").AddComponent<UnityContext<MainHangar>>();
		// Two frames let the context set the scene up before the garage button is looked up; the
		// frame after the click lets the garage view build.
		PlayerLoop.RunFrames(2);
		GameObject.Find("GarageButton").SendMessage("OnClick");
		PlayerLoop.RunFrames(1);
	}

	public void Dispose()
	{
		PlayerLoop.Clear();
	}

	static void Signal<T>(string sender, T value)
	{
		// The value starts its chain at the named sender's transform; the following frame lets the
		// reaction reach the labels before a test reads them.
		new SignalChain(GameObject.Find(sender).transform).Send(value);
		PlayerLoop.RunFrames(1);
	}

	static string[] Texts(string label)
	{
		// Only active objects count, so hidden labels are skipped, and results keep the order of
		// PlayerLoop.objects, which the bay-list assertions depend on.
		return PlayerLoop.objects.Where(go => go.name == label && go.activeInHierarchy).Select(go => go.GetComponent<UILabel>().text).ToArray();
	}

	static string Text(string label)
	{
		// Single throws when the label is absent or shown more than once, so each use also checks
		// there is exactly one.
		return Texts(label).Single();
	}

	[Fact]
	public void TheGarageOpensWithTheBaysFromTheBackendAndItsButtonClosesIt()
	{
		OpenGarage();
		Assert.Equal(new[] { "Bulwark", "Skimmer", "Hammerhead", "Borrowed Tank", "Rusty Walker" }, Texts("robotNameLabel"));
		Assert.Equal("Bulwark", Text("currentGarageNameLabel"));
		Assert.Equal("3", Text("currentRobotRatingLabel"));
		Assert.Equal("52", Text("currentNumberCubesLabel"));
		Assert.Equal("500", Text("newGaragePriceLabel"));

		// The same button toggles: a second click removes the garage view.
		GameObject.Find("GarageButton").SendMessage("OnClick");
		Assert.Null(GameObject.Find("GarageView"));
	}

	[Fact]
	public void PickingTheRentalShowsItsCountdownAndButtonsWithoutSavingTheSelection()
	{
		OpenGarage();
		Signal("GarageView", 4u);
		// Fifty frames give the rental countdown time to replace the cube count in the label.
		PlayerLoop.RunFrames(50);

		Assert.Equal("Borrowed Tank", Text("currentGarageNameLabel"));
		// The expected countdown text is assembled from two pooled strings.
		Assert.Equal(StringPool.GetString(-685581300) + StringPool.GetString(-685581190), Text("currentNumberCubesLabel"));
		Assert.NotNull(GameObject.Find("renewRobotBtn"));
		Assert.Null(GameObject.Find("dismantleBtn"));
		// Picking the rental changes only what is shown; the backend's rental flag stays false.
		Assert.False(backend.garage.rentalSelected);
	}

	[Fact]
	public void PickingAnOwnedBayAfterTheRentalShowsThatBayWithoutTheCountdown()
	{
		OpenGarage();
		Signal("GarageView", 4u);
		Signal("GarageView", 2u);
		PlayerLoop.RunFrames(50);

		Assert.Equal("Hammerhead", Text("currentGarageNameLabel"));
		Assert.Equal("64", Text("currentNumberCubesLabel"));
	}

	[Fact]
	public void ClosingTheGarageSavesAChangedSelectionAndTheHangarShowsThatRobot()
	{
		OpenGarage();
		Signal("GarageView", 2u);
		// While the garage is open the pick is not saved yet: the backend still holds bay 0 until
		// the garage closes.
		Assert.Equal(0u, backend.garage.selectedBay);

		GameObject.Find("GarageButton").SendMessage("OnClick");

		Assert.Equal(2u, backend.garage.selectedBay);
		Assert.Equal("Hammerhead", Text("garageNameLabel"));
		// Reopening shows Hammerhead's rating 5 and 64 cubes, proving the saved pick also drives
		// the garage's own labels.
		GameObject.Find("GarageButton").SendMessage("OnClick");
		Assert.Equal("5", Text("currentRobotRatingLabel"));
		Assert.Equal("64", Text("currentNumberCubesLabel"));
	}

	[Fact]
	public void ADeletedRentalLeavesTheGarageAndPickingABayThenSaves()
	{
		OpenGarage();
		Signal("GarageView", 4u);
		Signal("GarageView", ButtonType.DeleteRentalItem);
		// Deletion takes effect only after the transaction dialog is confirmed.
		Signal("RobotShopTransactionView", ButtonType.Confirm);
		Assert.DoesNotContain("Borrowed Tank", Texts("robotNameLabel"));

		Signal("GarageView", 2u);
		GameObject.Find("GarageButton").SendMessage("OnClick");
		Assert.Equal(2u, backend.garage.selectedBay);
	}

	[Fact]
	public void SelectingTheRobotSavesTheCubesOfTheBayLeftAndTheSelectionAndClosesTheGarage()
	{
		OpenGarage();
		// Emptying bay 0's cubes first makes the later check prove they were written back when the
		// player left that bay.
		backend.garage.bays[0].cubes = new Dictionary<uint, uint>();
		Signal("GarageView", 1u);
		Signal("GarageView", ButtonType.SelectRobot);

		// Bay 0 must hold cube type 1 with count 40 and type 7 with count 12 again.
		Assert.Equal(new Dictionary<uint, uint> { { 1, 40 }, { 7, 12 } }, backend.garage.bays[0].cubes);
		Assert.Equal(1u, backend.garage.selectedBay);
		Assert.Null(GameObject.Find("GarageView"));
	}

	[Fact]
	public void RenamingTheRobotShowsTheTrimmedName()
	{
		OpenGarage();
		// Leading and trailing spaces are dropped, and the new name reaches three labels; index 0
		// is the first bay in the list.
		Signal("robotNameInput", "  Rammer ");

		Assert.Equal("Rammer", Text("currentGarageNameLabel"));
		Assert.Equal("Rammer", Text("garageNameLabel"));
		Assert.Equal("Rammer", Texts("robotNameLabel")[0]);
	}

	[Fact]
	public void BuyingABayNeedsTheCreditsAndAddsTheBay()
	{
		OpenGarage();
		Signal("GarageView", ButtonType.Purchase);
		// With no credits, Purchase opens the not-enough-money dialog, and Cancel removes it.
		Assert.Equal("notEnoughMoneyDialog", Text("notEnoughMoneyLabel"));
		Signal("GarageView", ButtonType.Cancel);
		Assert.Empty(Texts("notEnoughMoneyLabel"));

		// 600 HC covers the price of 500, leaving 600 - 500 = 100 after confirming.
		backend.FillWallet("HC", 600);
		Signal("GarageView", ButtonType.Purchase);
		Assert.Equal("500", Text("garageSlotCostLabel"));
		Signal("GarageView", ButtonType.Confirm);

		Assert.Equal(4, backend.garage.bays.Count);
		Assert.Equal(100, backend.state.wallet["HC"]);
		Assert.Empty(Texts("garageSlotCostLabel"));
		// The bought bay, named "New Robot", appears after the owned bays and before the rental
		// ones.
		Assert.Equal(new[] { "Bulwark", "Skimmer", "Hammerhead", "New Robot", "Borrowed Tank", "Rusty Walker" }, Texts("robotNameLabel"));
	}

	[Fact]
	public void TheRentalButtonsRenewTheRentalForCubes()
	{
		// Setting the flag before opening makes the garage start on the rental.
		backend.garage.rentalSelected = true;
		OpenGarage();

		Signal("GarageView", ButtonType.BeginRenewRental);
		Assert.Equal("40", Text("costLabel"));
		// With an empty SC wallet the 40 cost is shown inside the not-enough dialog rather than
		// the renewal one.
		Assert.Equal("notEnoughRPDialog", GameObject.Find("costLabel").transform.parent.name);
		Signal("RobotShopTransactionView", ButtonType.Cancel);

		backend.FillWallet("SC", 100);
		DateTime expiry = backend.garage.rentals[0].expiry;
		Signal("GarageView", ButtonType.BeginRenewRental);
		Assert.Equal("rentRenewTransactionDialog", GameObject.Find("costLabel").transform.parent.name);
		Signal("RobotShopTransactionView", ButtonType.Confirm);

		Assert.Equal(60, backend.state.wallet["SC"]);
		// Paying leaves 100 - 40 = 60 SC, and the expiry moves 72 hours past its old value rather
		// than past the current time.
		Assert.Equal(expiry.AddHours(72), backend.garage.rentals[0].expiry);
		Assert.Empty(Texts("costLabel"));
	}

	[Fact]
	public void AnExpiredRentalShowsTheExpiredDialogWithRenewAndBuyFromTheirOwnFlags()
	{
		backend.garage.rentalSelected = true;
		// One second in the past means the rental has already expired when the garage opens; its
		// dialog appears only after the following frames.
		backend.garage.rentals[0].expiry = DateTime.UtcNow.AddSeconds(-1);
		backend.garage.rentals[0].buyable = false;
		OpenGarage();
		Assert.Empty(Texts("rentalNameLabel"));

		PlayerLoop.RunFrames(50);

		Assert.Equal(StringPool.GetString(-685581283), Text("currentNumberCubesLabel"));
		Assert.Equal(new[] { "Borrowed Tank", "1", "40" }, new[] { Text("rentalNameLabel"), Text("rentalDaysLabel"), Text("renewalPriceLabel") });
		Assert.True(GameObject.Find("RenewBtn").GetComponent<UIButton>().isEnabled);
		// Renew stays enabled while Buy follows the rental's buyable flag, set false above.
		Assert.False(GameObject.Find("BuyBtn").GetComponent<UIButton>().isEnabled);
	}
}
