/*
 * Supplies the multiplayer battle context. Its bindings pick a pause menu and cheat handler for
 * the current game mode, and its scene setup builds pooled-name objects that depend on whether the
 * mode is Pit or a team mode. Both methods run from the base setup: the bindings during
 * construction and the objects once the context is initialized.
 */
using Svelto.IoC;
using UnityEngine;

public sealed class MainSimulationMultiplayer : MainSimulation
{
	public MainSimulationMultiplayer()	
	{
	}	

	public override void SetUpContainerForContext()
	{
		switch (BattleFlags.GetGameModeType()) 
		{
			case GameModeType.Normal:
			case GameModeType.Ranked:
				container.Bind<IPauseMenuController>().AsSingle<PauseMenuController_MP>();
				container.Bind<CheatManager>().AsSingle<CheatHandler_MP>();
				container.BindSelf<EnergySystem_MP>();
				container.BindSelf<MachineSpeedDataRetriever_MP>();
				break;
			
			case GameModeType.Challenge:
			case GameModeType.ClassicMode:
				Debug.Log(StringPool.GetString(-685586544));
				container.Bind<IPauseMenuController>().AsSingle<PauseMenuController_SP>();
				container.Bind<CheatManager>().AsSingle<CheatHandler_SP>();
				break;
			
			// Pit binds no CheatManager here, because the base online Pit branch already binds
			// CheatHandler_Pit.
			case GameModeType.Pit:
				Debug.Log(StringPool.GetString(-685586482));
				container.Bind<IPauseMenuController>().AsSingle<PauseMenuPit>();
				break;
		}
	}

	public override void BuildGameObjects()
	{
		// Pit skips the mode-specific objects. Team modes build two of them, other non-Pit modes
		// build three, and every mode builds the final one.
		if (BattleFlags.GetGameModeType() != GameModeType.Pit)
		{
			if (GameModesUtilities.IsTeamGameMode(BattleFlags.GetGameModeType()))
			{
				_gameObjectFactory.Build(StringPool.GetString(-685586566));
				_gameObjectFactory.Build(StringPool.GetString(-685586588));
			}
			else
			{
				_gameObjectFactory.Build(StringPool.GetString(-685586609));
				_gameObjectFactory.Build(StringPool.GetString(-685587279));
				_gameObjectFactory.Build(StringPool.GetString(-685587303));
			}
		}
		
		_gameObjectFactory.Build(StringPool.GetString(-685587315));
	}
}
