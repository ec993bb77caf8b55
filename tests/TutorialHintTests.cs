using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Svelto.Context;
using UnityEngine;
using Xunit;

[Collection("World")]
public class TutorialHintTests : IDisposable
{
	/// <summary>
	/// Hint reports are written to the console, so it is captured here and restored in Dispose.
	/// </summary>
	readonly TextWriter _console = Console.Out;
	readonly StringWriter _log = new StringWriter();

	public TutorialHintTests()
	{
		PlayerLoop.Clear();
		Console.SetOut(_log);
	}

	public void Dispose()
	{
		Console.SetOut(_console);
		PlayerLoop.Clear();
		// The first-move hint shows once a process; the movement keys pressed here must not use it up.
		typeof(FirstMoveHintComponent).GetField("firstMoveShown", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
	}

	/// <summary>Puts the test-mode match scene into the world as the host does, with a button for the depot screen.</summary>
	static void StartScene()
	{
		// The pause menu and depot button are made children of the scene before the context is
		// added.
		GameObject scene = new GameObject("MainSimulationTestMode");
		GameObject pauseMenu = new GameObject("PauseMenu");
		pauseMenu.transform.SetParent(scene.transform);
		pauseMenu.AddComponent<PauseMenuWidgetSimulation>();
		GameObject depotButton = new GameObject("DepotButton");
		depotButton.transform.SetParent(scene.transform);
		depotButton.AddComponent<GuiScreenButton>().screen = GuiScreens.CubeDepot;
		scene.AddComponent<UnityContext<MainSimulationTestMode>>();
		PlayerLoop.RunFrames(2);
	}

	int Reports(HintType type)
	{
		// Counts how often a hint type was reported in the captured output.
		return Regex.Matches(_log.ToString(), "Hint " + type + " reported").Count;
	}

	static void Press(KeyCode key)
	{
		Input.PressKey(key);
		// Two frames after each key press, so the press has been handled before the checks.
		PlayerLoop.RunFrames(2);
	}

	[Fact]
	public void AlwaysHintIsReportedAtStartAndReturningToTheWorkshopOnLeaving()
	{
		StartScene();
		Assert.Equal(1, Reports(HintType.Always));
		Assert.Equal(0, Reports(HintType.EnterSimulation));
		Assert.Equal(0, Reports(HintType.ReturnToWorkshop));

		Press(KeyCode.Escape);
		// Confirming on the pause menu is what leaves for the workshop.
		new Svelto.SignalChain.SignalChain(GameObject.Find("PauseMenu").transform).Send(ButtonType.Confirm);
		PlayerLoop.RunFrames(2);
		Assert.Equal(1, Reports(HintType.ReturnToWorkshop));
	}

	[Fact]
	public void MovementKeysReportTheMovementHintsOnce()
	{
		StartScene();
		Assert.Equal(0, Reports(HintType.CharacterMove));

		Press(KeyCode.W);
		Press(KeyCode.D);
		Assert.Equal(1, Reports(HintType.CharacterMove));
		Assert.Equal(1, Reports(HintType.MachineMove));
	}

	[Fact]
	public void JumpAndCrouchKeysReportTheirHintsOnce()
	{
		StartScene();
		Press(KeyCode.Space);
		// A second jump must not report the hint again.
		Press(KeyCode.Space);
		Press(KeyCode.C);
		// Two crouch keys give one report.
		Press(KeyCode.LeftControl);
		Assert.Equal(1, Reports(HintType.CharacterJump));
		Assert.Equal(1, Reports(HintType.CharacterCrouch));
		Assert.Equal(0, Reports(HintType.MoveMouseToLook));
	}

	[Fact]
	public void MouseLookAndWheelReportTheirHintsAndThenTheComponentTakesNoInput()
	{
		StartScene();
		Input.MoveMouse(3f, 0f, 0f);
		PlayerLoop.RunFrames(2);
		Assert.Equal(1, Reports(HintType.MoveMouseToLook));
		Assert.Equal(0, Reports(HintType.RotateCube));
		Input.MoveMouse(0f, 0f, 0.1f);
		PlayerLoop.RunFrames(2);
		Assert.Equal(1, Reports(HintType.RotateCube));

		// Once the last input hint leaves the list, the component removes itself: the cursor key no longer reaches it.
		Press(KeyCode.W);
		Press(KeyCode.Space);
		Press(KeyCode.C);
		Press(KeyCode.LeftShift);
		Assert.Equal(0, Reports(HintType.ShowCursorInBuildMode));
	}

	[Fact]
	public void OpeningTheDepotReportsItsHintOnce()
	{
		StartScene();
		GameObject button = GameObject.Find("DepotButton");
		button.SendMessage("OnClick");
		// Three clicks give one report.
		button.SendMessage("OnClick");
		button.SendMessage("OnClick");
		Assert.Equal(1, Reports(HintType.OpenDepot));
		Assert.Equal(0, Reports(HintType.OpenCubeSelector));
	}

	[Fact]
	public void ClosingTheLastScreenReportsEnteringBuildMode()
	{
		StartScene();
		// One Escape is not enough; the hint is reported only after the second.
		Press(KeyCode.Escape);
		Assert.Equal(0, Reports(HintType.EnterBuildMode));
		Press(KeyCode.Escape);
		Assert.Equal(1, Reports(HintType.EnterBuildMode));
	}

	[Fact]
	public void ReportedHintStaysListedUntilTheNextTickAndIsThenNoLongerPending()
	{
		HintManager hints = new HintManager();
		int listed = hints.hints.Count;
		Assert.True(hints.IsPending(HintType.OpenDepot));

		// A reported hint stays in the list until the next tick removes it, so the count is
		// unchanged here.
		hints.Report(HintType.OpenDepot, -1);
		Assert.True(hints.IsCompleted(HintType.OpenDepot));
		Assert.Equal(listed, hints.hints.Count);

		hints.Tick(0f);
		Assert.Equal(listed - 1, hints.hints.Count);
		Assert.DoesNotContain(hints.hints, hint => hint.IsOfType(HintType.OpenDepot));
	}

	[Fact]
	public void ShownSelfShownHintIsReportedWhileTheHintsAreWalked()
	{
		HintManager hints = new HintManager();
		// Completes the hint at the head of the list, tick by tick, until SelfShown is first.
		while (!hints.hints[0].IsOfType(HintType.SelfShown))
		{
			hints.Report(hints.hints[0].DisplayUntilEvent, -1);
			hints.Tick(0f);
		}
		TutorialHintComponent component = new TutorialHintComponent();
		component.Hints = hints;

		// The argument 7 is passed on to the report as it stands.
		component.RefreshSelfShownHints(7);
		Assert.True(hints.IsCompleted(HintType.SelfShown));
		Assert.Equal(1, Reports(HintType.SelfShown));
	}
}
