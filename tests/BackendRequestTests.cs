/*
 * Drives service requests built by the Online, Hangar and SP factories and by
 * ServiceRequestRegistry against PlayerBackend, and checks what reaches the answer and failure
 * handlers and what changes in the backend's state. Each request is created, given a ServiceAnswer
 * with a success handler and sometimes a failure handler, and then executed. Every assert reads
 * the results right after Execute, so the answers must arrive during that call. The World
 * collection keeps these tests from running in parallel with other classes that share static state
 * such as PlayerBackend.Instance, GameStateHolder and ServiceCache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Backend;
using Svelto.ServiceLayer;
using Xunit;

[Collection("World")]
public class BackendRequestTests
{
	public BackendRequestTests()
	{
		// xUnit builds a new instance for each test, so PlayerBackend.Start runs before every test
		// in this class.
		PlayerBackend.Start();
	}

	[Fact]
	public void PromoCodeAnswersTheBackendsFlagAndMessageAndAppliesAKnownCodeOnce()
	{
		IServiceRequestFactory factory = new OnlineServiceRequestFactory();
		List<PromoCodeResult> results = new List<PromoCodeResult>();
		// SPRING twice, then NOPE: the first SPRING succeeds with the crate message, the repeat of
		// the same code fails, and the unknown code fails with the backend's text.
		foreach (string code in new[] { "SPRING", "SPRING", "NOPE" })
			factory.Create<IPromoCodeRequest, string>(code).SetAnswer(new ServiceAnswer<PromoCodeResult>(results.Add)).Execute();
		Assert.True(results[0].success);
		Assert.Equal("Spring crate unlocked", results[0].text);
		Assert.False(results[1].success);
		Assert.False(results[2].success);
		Assert.Equal("Unknown or used code", results[2].text);
	}

	[Fact]
	public void PromoCodeNeverInjectedFailsToTheFailedHandlerOrElseTheErrorWindow()
	{
		IServiceRequestFactory factory = new OnlineServiceRequestFactory();
		ServiceBehaviour error = null;
		// Created without a code argument, the request fails with the APPLY_PROMO_CODE title and
		// the error goes to the second delegate; the first one fails the test if it is ever
		// called.
		factory.Create<IPromoCodeRequest>().SetAnswer(new ServiceAnswer<PromoCodeResult>(r => Assert.Fail("answered"), e => error = e)).Execute();
		Assert.Equal("APPLY_PROMO_CODE", error.errorTitle);

		// With no failure handler the error surfaces as an "Error: APPLY_PROMO_CODE" console line.
		// The console is swapped for a StringWriter and restored in finally so that later tests
		// write to the real output again.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			factory.Create<IPromoCodeRequest>().SetAnswer(new ServiceAnswer<PromoCodeResult>(r => Assert.Fail("answered"))).Execute();
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Contains("Error: APPLY_PROMO_CODE", output.ToString());
	}

	[Fact]
	public void ARobotPurchaseIsRefusedWithTheEmptyWalletAndBuysTheRobotOnceTheCreditsCoverIt()
	{
		List<object> answers = new List<object>();
		// Wallet 0, then 300 HC. Answers and failures go into one list, so answers[0] is the
		// refusal (a ServiceBehaviour) and answers[1] the purchase result. The purchase spends all
		// 300, leaving 0, and robot 101 appears in bay 3 as Sparrow.
		foreach (long credits in new long[] { 0, 300 })
		{
			PlayerBackend.Instance.FillWallet("HC", credits);
			new HangarServiceRequestFactory().Create<PurchaseRobotRequest, uint>(101).SetAnswer(new ServiceAnswer<RobotPurchaseResult>(answers.Add, answers.Add)).Execute();
		}
		Assert.Equal("ROBOTSHOP_PURCHASE", ((ServiceBehaviour)answers[0]).errorTitle);
		Assert.IsType<RobotPurchaseResult>(answers[1]);
		Assert.Equal("Sparrow", PlayerBackend.Instance.garage.bays[3].name);
		Assert.Equal(0, PlayerBackend.Instance.state.wallet["HC"]);
	}

	[Fact]
	public void EnterGameSendsItsParametersInOrderAndAnswersTrue()
	{
		bool answer = false;
		// The backend is expected to record the parameters as one array in the order pwl, pwm,
		// pwn.
		new SPServiceRequestFactory().Create<IEnterGameRequest, EnterGameParams>(new EnterGameParams { pwl = "mode", pwm = 3, pwn = true }).SetAnswer(new ServiceAnswer<bool>(a => answer = a)).Execute();
		Assert.True(answer);
		Assert.Equal(new object[] { "mode", 3, true }, PlayerBackend.Instance.state.enteredGames[0]);
	}

	[Fact]
	public void PremiumFactorsLoadOnceThenComeFromTheCache()
	{
		// The shared static cache is cleared before and after, so this test neither sees a value
		// from another test nor leaves one behind. Only the first of the two requests reaches the
		// backend, so premiumFactorLoads is 1, yet both answers carry 100, 150 and 110.
		ServiceCache.PremiumFactors = null;
		IServiceRequestFactory factory = new OnlineServiceRequestFactory();
		List<PremiumFactorData> answers = new List<PremiumFactorData>();
		for (int i = 0; i < 2; i++)
			factory.Create<IPremiumFactorRequest>().SetAnswer(new ServiceAnswer<PremiumFactorData>(answers.Add)).Execute();
		ServiceCache.PremiumFactors = null;
		Assert.Equal(1, PlayerBackend.Instance.state.premiumFactorLoads);
		foreach (PremiumFactorData data in answers)
			Assert.Equal(new[] { 100, 150, 110 }, new[] { data.IncomeFactor, data.PremiumFactor, data.PartyFactor });
		Assert.Equal(2, answers.Count);
	}

	[Fact]
	public void LeavingThePlatoonResetsTheLocalOneOnlyWhenTheReplyNamesIt()
	{
		PlatoonData answer = null;
		// First case: the reply is not in a platoon, and afterwards neither is the local platoon.
		GameStateHolder.platoon = new PlatoonData("platoon-7");
		new OnlineServiceRequestFactory().Create<ILeavePlatoonRequest>().SetAnswer(new ServiceAnswer<PlatoonData>(d => answer = d)).Execute();
		Assert.False(answer.IsInPlatoon());
		Assert.False(GameStateHolder.platoon.IsInPlatoon());

		// Second case, on a fresh backend: the reply names platoon-9, is a different object from
		// GameStateHolder.platoon, and the server side no longer holds a platoon id.
		PlayerBackend.Start();
		GameStateHolder.platoon = new PlatoonData("platoon-9");
		new OnlineServiceRequestFactory().Create<ILeavePlatoonRequest>().SetAnswer(new ServiceAnswer<PlatoonData>(d => answer = d)).Execute();
		Assert.Equal("platoon-9", answer.GetPlatoonId());
		Assert.NotSame(GameStateHolder.platoon, answer);
		Assert.Null(PlayerBackend.Instance.state.platoonId);
	}

	[Fact]
	public void LeavingWhenTheServerHasNoPlatoonFails()
	{
		IServiceRequestFactory factory = new OnlineServiceRequestFactory();
		// Clearing the server's platoon id makes the leave fail with LEAVE_PLATOON_FAILED, which
		// goes to the failure delegate.
		PlayerBackend.Instance.state.platoonId = null;
		ServiceBehaviour error = null;
		factory.Create<ILeavePlatoonRequest>().SetAnswer(new ServiceAnswer<PlatoonData>(d => Assert.Fail("answered"), e => error = e)).Execute();
		Assert.Equal("LEAVE_PLATOON_FAILED", error.errorTitle);
	}

	[Fact]
	public void ByteArrayRequestAnswersACopyOfTheEmbeddedBytes()
	{
		IServiceRequestFactory registry = new ServiceRequestRegistry();
		byte[] copy = null;
		registry.Create<IByteArrayRequest>().SetAnswer(new ServiceAnswer<byte[]>(b => copy = b)).Execute();
		Assert.Equal(BinaryAssets.data, copy);
		// The arrays are equal first. After a write into the answer, BinaryAssets.data[0] must
		// still be 0, so the answer has to be a separate array.
		copy[0] = 7;
		Assert.Equal(0, BinaryAssets.data[0]);
	}
}
