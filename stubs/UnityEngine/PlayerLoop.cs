// Stand-in for the game engine's player loop: the world's objects and one frame of input, FixedUpdate, Update, coroutines and LateUpdate.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> gameObjects = new List<GameObject>();

		public static IList<GameObject> objects
		{
			get { return gameObjects.AsReadOnly(); }
		}

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++)
				RunFrame();
		}

		public static void RunFrame()
		{
			Input.BeginFrame();
			List<MonoBehaviour> behaviours = Active();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.started && !behaviour.destroyed)
				{
					behaviour.started = true;
					behaviour.RunMessage("Start");
				}
			}
			// Exactly one fixed step runs per frame here; Unity runs zero or more FixedUpdates per
			// frame depending on elapsed time.
			Time.BeginFixedStep();
			Send(Active(), "FixedUpdate");
			Physics.Step();
			Time.EndFixedStep();
			Send(Active(), "Update");
			foreach (MonoBehaviour behaviour in Active())
			{
				foreach (Coroutine coroutine in behaviour.coroutines.ToArray())
				{
					// A coroutine that throws is logged and stopped; the frame goes on.
					try
					{
						coroutine.Step();
					}
					catch (System.Exception e)
					{
						Debug.LogException(e);
						coroutine.done = true;
					}
					if (coroutine.done)
						behaviour.coroutines.Remove(coroutine);
				}
			}
			Send(Active(), "LateUpdate");
			Input.EndFrame();
			Time.Advance();
		}

		/// <summary>Ends the run: OnApplicationQuit reaches every behaviour, then every object is destroyed.</summary>
		public static void Quit()
		{
			Send(Active(), "OnApplicationQuit");
			Clear();
		}

		public static void Clear()
		{
			foreach (GameObject go in gameObjects.ToArray())
			{
				if (!go.destroyed && go.transform.parent == null)
					Object.Destroy(go);
			}
			gameObjects.Clear();
			Time.Reset();
			Input.Reset();
		}

		static void Send(List<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.destroyed && behaviour.isActiveAndEnabled)
					behaviour.RunMessage(message);
			}
		}

		static List<MonoBehaviour> Active()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in gameObjects.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component component in go.components.ToArray())
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null && behaviour.enabled)
						found.Add(behaviour);
				}
			}
			return found;
		}
	}

	public static class Time
	{
		public const float step = 0.02f;

		static int _frames;
		static float _time;
		static bool _inFixedStep;

		public static float timeScale = 1f;

		/// <summary>Game time: it moves at the time scale, so it stands still while the game is paused.</summary>
		public static float time
		{
			get { return _time; }
		}

		/// <summary>
		/// Stays step times timeScale even inside FixedUpdate, where Unity returns fixedDeltaTime.
		/// </summary>
		public static float deltaTime
		{
			get { return step * timeScale; }
		}

		public static float unscaledDeltaTime
		{
			get { return step; }
		}

		public static float fixedDeltaTime
		{
			get { return step; }
		}

		public static float fixedTime
		{
			get { return time; }
		}

		public static float realtimeSinceStartup
		{
			// Counts simulated frames instead of reading a real clock as Unity does.
			get { return _frames * step; }
		}

		public static int frameCount
		{
			get { return _frames; }
		}

		internal static bool inFixedStep
		{
			get { return _inFixedStep; }
		}

		internal static void BeginFixedStep()
		{
			_inFixedStep = true;
		}

		internal static void EndFixedStep()
		{
			_inFixedStep = false;
		}

		internal static void Advance()
		{
			_frames++;
			_time += deltaTime;
		}

		internal static void Reset()
		{
			_frames = 0;
			_time = 0f;
			timeScale = 1f;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}

		public static void Log(object message, Object context)
		{
			Log(message);
		}

		public static void LogWarning(object message)
		{
			System.Console.WriteLine("Warning: " + message);
		}

		public static void LogWarning(object message, Object context)
		{
			LogWarning(message);
		}

		public static void LogError(object message)
		{
			System.Console.WriteLine("Error: " + message);
		}

		public static void LogError(object message, Object context)
		{
			LogError(message);
		}

		public static void LogException(System.Exception exception)
		{
			System.Console.WriteLine("Exception: " + exception);
		}

		public static void LogException(System.Exception exception, Object context)
		{
			LogException(exception);
		}
	}

	public static class Resources
	{
		/// <summary>Art is blank: a loaded resource is a blank GameObject named after it.</summary>
		public static Object Load(string path)
		{
			// Any path gives an object here; Unity's Resources.Load returns null when nothing is
			// at the path.
			GameObject go = new GameObject(path);
			go.SetActive(false);
			return go;
		}

		/// <summary>A component type comes on a blank GameObject; any other asset type is a blank instance of it.</summary>
		public static Object Load(string path, System.Type type)
		{
			if (type == null || type == typeof(Object) || type == typeof(GameObject))
				return Load(path);
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject go = (GameObject)Load(path);
				return type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
			}
			Object asset = (Object)System.Activator.CreateInstance(type, true);
			asset.name = path;
			return asset;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static void UnloadUnusedAssets()
		{
		}
	}

	public static class Application
	{
		public static bool runInBackground;
		public static bool isEditor;
		public static string loadedLevelName = "";
		public static readonly List<string> openedUrls = new List<string>();

		public static void OpenURL(string url)
		{
			// Only records the URL; Unity opens it.
			openedUrls.Add(url);
		}

		public static void Quit()
		{
			PlayerLoop.Quit();
		}
	}

	public static class Screen
	{
		public static bool lockCursor;
		public static int width = 1280;
		public static int height = 720;
	}
}
