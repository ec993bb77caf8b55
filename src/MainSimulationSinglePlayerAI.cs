/*
 * Two battle contexts built on the same base. The AI practice context binds AI-only pause and
 * cheat handlers, spawns three pooled-name objects and then builds the practice kill and
 * high-score presenters. The test-mode context binds a plain pause menu and spawns nothing.
 */
using Svelto.IoC;

public sealed class MainSimulationSinglePlayerAI : MainSimulation
{
	public MainSimulationSinglePlayerAI()
	{
	}	

	public override void SetUpContainerForContext()
	{
		container.Bind<IPauseMenuController>().AsSingle<PauseMenuController_SP_AIOnly>();
		container.Bind<CheatManager>().AsSingle<CheatHandler_SP_AIOnly>();
	}

	public override void BuildGameObjects()
	{
		_gameObjectFactory.Build(StringPool.GetString(-685587204));
		_gameObjectFactory.Build(StringPool.GetString(-685587228));
		_gameObjectFactory.Build(StringPool.GetString(-685586609));

		// These presenters are bound in the base SetupInSimulation for every mode, but only this
		// context builds them, after its objects are spawned.
		container.Build<HUDPracticeKillsPresenter>();
		container.Build<HUDPracticeHighScorePresenter>();
	}
}

public sealed class MainSimulationTestMode : MainSimulation
{
	public MainSimulationTestMode()
	{
	}	

	public override void SetUpContainerForContext()
	{
		container.Bind<IPauseMenuController>().AsSingle<PauseMenuController>();
		container.Bind<CheatManager>().AsSingle<CheatHandler_SP_AIOnly>();
	}

	public override void BuildGameObjects()
	{
	}
}
