using System;
using System.Linq;
using Backend;
using Svelto.Context;
using Svelto.SignalChain;
using UnityEngine;
using Xunit;

[Collection("World")]
public class RobotShopTests : IDisposable
{
	readonly PlayerBackend backend;

	/// <summary>Starts the hangar scene as the host does, runs its first frames and opens the robot shop with its button.</summary>
	public RobotShopTests()
	{
		// Tests in the "World" collection share one scene, so objects left by an earlier test are
		// removed before building, or GameObject.Find could return them.
		PlayerLoop.Clear();
		backend = PlayerBackend.Start();
		new GameObject("MainHangar").AddComponent<UnityContext<MainHangar>>();
		// The shop button is clicked only after two frames have run, so the hangar built by the
		// context is in place.
		PlayerLoop.RunFrames(2);
		Click("RobotShopButton");
	}

	public void Dispose()
	{
		PlayerLoop.Clear();
	}

	static void Click(string name)
	{
		GameObject.Find(name).SendMessage("OnClick");
		PlayerLoop.RunFrames(1);
	}

	static void Signal<T>(string sender, T value)
	{
		new SignalChain(GameObject.Find(sender).transform).Send(value);
		PlayerLoop.RunFrames(1);
	}

	static string[] Texts(string label)
	{
		// Only active objects count, so hidden items and views do not show up in the list.
		return PlayerLoop.objects.Where(go => go.name == label && go.activeInHierarchy).Select(go => go.GetComponent<UILabel>().text).ToArray();
	}

	static string Dialog()
	{
		// Gives the dialog's name and its cost in one string, for example "notEnoughRPDialog 30".
		return GameObject.Find("costLabel").transform.parent.name + " " + GameObject.Find("costLabel").GetComponent<UILabel>().text;
	}

	[Fact]
	public void TheShopListsTheFirstTiersRobotsAndClosingItSavesTheSlotName()
	{
		Assert.Equal(new[] { "Sparrow", "Crawler", "Longbow" }, Texts("robotShopItemLabel"));
		Assert.Null(GameObject.Find("showMoreButton"));
		// The label is emptied first, so "Bulwark" after closing proves that closing wrote the
		// slot name again.
		GameObject.Find("garageNameLabel").GetComponent<UILabel>().text = null;

		Click("RobotShopButton");

		Assert.Null(GameObject.Find("RobotShopMainView"));
		Assert.Equal(new[] { "Bulwark" }, Texts("garageNameLabel"));
	}

	[Fact]
	public void TierChangeNextPageAndReloadLoadTheTiersRobots()
	{
		Signal("RobotShopCommunityListView", 2u);
		Assert.Equal(new[] { "Bastion", "Hoverfly" }, Texts("robotShopItemLabel"));

		// Tier 2 holds 2 robots, so with 99 extras there are 101. The first page shows 100, and
		// "show more" adds the last one, "Extra98".
		for (uint i = 0; i < 99; i++)
			backend.shopRobots.Add(new PlayerBackend.ShopRobot { id = 1000 + i, name = "Extra" + i, tier = 2 });
		Signal("RobotShopCommunityListView", ButtonType.RefreshShopRequest);
		Assert.Equal(100, Texts("robotShopItemLabel").Length);
		Signal("showMoreButton", ButtonType.ShowMoreRobot);

		Assert.Equal(101, Texts("robotShopItemLabel").Length);
		Assert.Equal("Extra98", Texts("robotShopItemLabel").Last());
		Assert.Null(GameObject.Find("showMoreButton"));
	}

	[Fact]
	public void APreviewShowsTheRobotsDetailsAndBuildsItsCubesUntilTheShopCloses()
	{
		Signal("robotShopItem0", ButtonType.PreviewRobot);

		Assert.Equal(new[] { "Fast\nLight" }, Texts("communityDescription"));
		Assert.Equal(new[] { "20" }, Texts("communityRP"));
		Assert.Equal(new[] { "Sparrow" }, Texts("robotShopNameLabel"));
		// The previewed robot's cube "22" is placed at (0, 1, 0).
		Assert.Equal(new Vector3(0, 1, 0), GameObject.Find("22").transform.position);
		Assert.Equal(2, PlayerLoop.objects.Count(go => go.name == "21" && go.activeInHierarchy));
		Assert.Null(GameObject.Find("RobotShopCommunityListView"));

		Signal("modelView", ButtonType.Close);
		Signal("robotShopItem2", ButtonType.PreviewRobot);
		Assert.False(GameObject.Find("communityHireButton").GetComponent<UIButton>().isEnabled);
		Assert.Null(GameObject.Find("22"));
		Assert.NotNull(GameObject.Find("23"));

		Click("RobotShopButton");
		Assert.Null(GameObject.Find("23"));
	}

	[Fact]
	public void RentingWithAnEmptyWalletShowsNotEnoughRPAndCancelClosesIt()
	{
		Signal("robotShopItem1", ButtonType.PreviewRobot);
		Click("communityHireButton");
		// The wallet starts empty and this robot costs 30.
		Assert.Equal("notEnoughRPDialog 30", Dialog());

		Signal("RobotShopTransactionView", ButtonType.Cancel);

		Assert.Null(GameObject.Find("costLabel"));
		// Cancelling leaves the starting 2 rentals untouched.
		Assert.Equal(2, backend.garage.rentals.Count);
	}

	[Fact]
	public void RentingWithEnoughCubesRentsTheRobotOnShowAndShowsItRented()
	{
		// A wallet of 25 minus the rent of 20 leaves the 5 checked below.
		backend.FillWallet("SC", 25);
		Signal("robotShopItem0", ButtonType.PreviewRobot);
		Click("communityHireButton");
		Assert.Equal("rentTransactionDialog 20", Dialog());

		Signal("RobotShopTransactionView", ButtonType.Confirm);

		Assert.Equal(5, backend.state.wallet["SC"]);
		Assert.Equal("Sparrow", backend.garage.rentals.Single(rental => rental.id == 101).name);
		Assert.NotNull(GameObject.Find("communityReHireButton"));
		Assert.Null(GameObject.Find("communityHireButton"));
	}

	[Fact]
	public void RentingARobotPastTheFirstPageShowsItRentedAfterTheReload()
	{
		// A wallet of 5 is enough here. Item index 100, the 101st, only exists after "show more",
		// and renting it must still mark it as rented after the reload.
		backend.FillWallet("SC", 5);
		Signal("RobotShopCommunityListView", 3u);
		Signal("showMoreButton", ButtonType.ShowMoreRobot);
		Signal("robotShopItem100", ButtonType.PreviewRobot);
		Click("communityHireButton");
		Signal("RobotShopTransactionView", ButtonType.Confirm);

		Assert.Equal("Drone 101", backend.garage.rentals.Single(rental => rental.id == 401).name);
		Assert.NotNull(GameObject.Find("communityReHireButton"));
		Assert.Null(GameObject.Find("communityHireButton"));
	}

	[Fact]
	public void TheGaragesBuyAndDeleteRentalButtonsReachTheShopsDialogs()
	{
		Click("GarageButton");
		Signal("GarageView", 4u);

		Signal("GarageView", ButtonType.BeginBuyCommunityItem);
		Assert.Equal("notEnoughMoneyDialog 900", Dialog());
		Signal("RobotShopTransactionView", ButtonType.Cancel);

		Signal("GarageView", ButtonType.DeleteRentalItem);
		Assert.Equal(new[] { "Borrowed Tank" }, Texts("rentalNameLabel"));
		Signal("RobotShopTransactionView", ButtonType.Confirm);

		// Only the rental with id 8 remains after the delete.
		Assert.Equal(8u, backend.garage.rentals.Single().id);
	}

	[Fact]
	public void HoveringAListItemFadesInItsPopUp()
	{
		// The mouse stays at the centre for 30 frames so the pop-up fades fully in. It is then
		// reset so later frames hover nothing.
		Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		PlayerLoop.RunFrames(30);
		Input.mousePosition = Vector3.zero;

		Assert.Contains("Sparrow", Texts("title"));
		Assert.Equal(1f, GameObject.Find("communityContentPanel").GetComponent<UIPanel>().alpha);
		Assert.Equal(0f, GameObject.Find("fastTrackContentPanel").GetComponent<UIPanel>().alpha);
	}
}
