// The scenes the host can start: each puts a GameObject with Svelto's context for one composition root into the world, beside the quit listener every scene holds.
using System;
using System.Collections.Generic;
using Svelto.Context;
using UnityEngine;

namespace Host
{
	public static class Scenes
	{
		static readonly Dictionary<string, Action<GameObject>> _scenes = new Dictionary<string, Action<GameObject>>
		{
			{ "MainSimulationSinglePlayerAI", delegate(GameObject scene) { AddPauseMenu(scene); scene.AddComponent<UnityContext<MainSimulationSinglePlayerAI>>(); } },
			{ "MainSimulationTestMode", delegate(GameObject scene) { AddPauseMenu(scene); scene.AddComponent<UnityContext<MainSimulationTestMode>>(); } },
			{ "MainSimulationMultiplayer", delegate(GameObject scene) { GameServerStandIn.GameServer.Listen(GameServerStandIn.GameServer.DefaultPort, Enum.GetNames(typeof(NetworkEvents.NetworkEvent))); AddPauseMenu(scene); AddTimers(scene); scene.AddComponent<UnityContext<MainSimulationMultiplayer>>(); } },
			{ "MainHangar", delegate(GameObject scene) { scene.AddComponent<UnityContext<MainHangar>>(); } },
		};

		/// <summary>The match scenes hold the pause menu's widget under their context, the online match also the countdown to its start and its clock.</summary>
		static void AddPauseMenu(GameObject scene)
		{
			AddChild<PauseMenuWidgetSimulation>(scene, "PauseMenu");
		}

		static void AddTimers(GameObject scene)
		{
			AddChild<LobbyGameStartView>(scene, "LobbyGameStartView");
			AddChild<GameTimer>(scene, "GameTimer");
		}

		static void AddChild<T>(GameObject scene, string name) where T : Component
		{
			GameObject child = new GameObject(name);
			child.transform.SetParent(scene.transform);
			child.AddComponent<T>();
		}

		public static IEnumerable<string> Names
		{
			get { return _scenes.Keys; }
		}

		public static bool Load(string name)
		{
			Action<GameObject> addContext;
			if (!_scenes.TryGetValue(name, out addContext))
				return false;
			Application.loadedLevelName = name;
			GameObject scene = new GameObject(name);
			new GameObject("QuitListener").AddComponent<QuitListener>().SetQuitHandler(new QuitHandler());
			addContext(scene);
			return true;
		}
	}
}
