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
			{ "MainSimulationMultiplayer", delegate(GameObject scene) { GameServerStandIn.GameServer.Listen(GameServerStandIn.GameServer.DefaultPort, Enum.GetNames(typeof(NetworkEvents.NetworkEvent))); AddPauseMenu(scene); scene.AddComponent<UnityContext<MainSimulationMultiplayer>>(); } },
			{ "MainHangar", delegate(GameObject scene) { scene.AddComponent<UnityContext<MainHangar>>(); } },
		};

		/// <summary>The match scenes hold the pause menu's widget under their context.</summary>
		static void AddPauseMenu(GameObject scene)
		{
			GameObject pauseMenu = new GameObject("PauseMenu");
			pauseMenu.transform.SetParent(scene.transform);
			pauseMenu.AddComponent<PauseMenuWidgetSimulation>();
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
			GameObject scene = new GameObject(name);
			new GameObject("QuitListener").AddComponent<QuitListener>().SetQuitHandler(new QuitHandler());
			addContext(scene);
			return true;
		}
	}
}
