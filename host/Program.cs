// The engine's part: puts the named scene's context into the world, runs the player loop and reads commands from standard input.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.WriteLine("usage: dotnet run --project host -- SCENE [settings]");
				Console.WriteLine("scenes: " + string.Join(", ", Scenes.Names));
				return 2;
			}
			// The web backend is always there for the game's service requests.
			Backend.PlayerBackend.Start();
			if (!Scenes.Load(args[0]))
			{
				Console.WriteLine("scene '" + args[0] + "' does not exist yet; scenes: " + string.Join(", ", Scenes.Names));
				return 0;
			}
			Console.WriteLine("scene " + args[0] + " started");
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				try
				{
					if (!Commands.Run(line))
						break;
				}
				catch (Exception e)
				{
					// As the engine logs what a script throws and goes on, the host reads the next command.
					Console.WriteLine(e);
				}
			}
			PlayerLoop.Quit();
			Console.WriteLine("scene " + args[0] + " ended");
			return 0;
		}
	}
}
