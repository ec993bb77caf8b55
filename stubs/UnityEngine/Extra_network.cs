// Stand-in for the engine's legacy remote procedure calls (NetworkView.RPC), which Network.cs does not have: a client's call reaches the game-server stand-in, and the stand-in's calls reach the methods of that name on the client's objects that carry a NetworkView.
using System;
using System.Reflection;

namespace UnityEngine
{
	public static class NetworkViewRPC
	{
		/// <summary>Set by the game-server stand-in while it listens: it receives each call a client makes to the server.</summary>
		public static Action<NetworkPlayer, string, object[]> server;

		/// <summary>The call reaches the server while this machine is connected to it.</summary>
		public static void RPC(this NetworkView view, string name, NetworkPlayer target, params object[] args)
		{
			if (Network.isClient && server != null)
				server(Network.player, name, args);
		}

		/// <summary>The server's call: each behaviour of an active object with a NetworkView that has a method of that name runs it; an exception is logged, as the engine does.</summary>
		public static void Deliver(string name, params object[] args)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (GameObject go in PlayerLoop.gameObjects.ToArray())
			{
				if (!go.activeInHierarchy || go.GetComponent<NetworkView>() == null)
					continue;
				foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
				{
					MethodInfo method = behaviour.GetType().GetMethod(name, flags);
					if (method == null)
						continue;
					try
					{
						method.Invoke(behaviour, args);
					}
					catch (TargetInvocationException e)
					{
						Debug.LogException(e.InnerException);
					}
				}
			}
		}
	}
}
