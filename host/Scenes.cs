// The scenes the host can start: each puts a GameObject with Svelto's context for one composition root into the world.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	public static class Scenes
	{
		static readonly Dictionary<string, Action<GameObject>> _scenes = new Dictionary<string, Action<GameObject>>
		{
		};

		public static IEnumerable<string> Names
		{
			get { return _scenes.Keys; }
		}

		public static bool Load(string name)
		{
			Action<GameObject> addContext;
			if (!_scenes.TryGetValue(name, out addContext))
				return false;
			addContext(new GameObject(name));
			return true;
		}
	}
}
