// The host's standard-input commands: frames, key, click, screen and quit.
using System;
using UnityEngine;

namespace Host
{
	public static class Commands
	{
		/// <summary>Runs one command line; false ends the run.</summary>
		public static bool Run(string line)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return true;
			switch (words[0])
			{
				case "quit":
					return false;
				case "frames":
					PlayerLoop.RunFrames(words.Length > 1 ? int.Parse(words[1]) : 1);
					break;
				case "key":
					KeyCode key;
					if (words.Length > 1 && Enum.TryParse(words[1], out key))
						Input.PressKey(key);
					else
						Console.WriteLine("unknown key");
					break;
				case "click":
					GameObject clicked = words.Length > 1 ? GameObject.Find(words[1]) : null;
					if (clicked == null)
						Console.WriteLine("no active object named " + (words.Length > 1 ? words[1] : ""));
					else if (clicked.GetComponent<UIButton>() != null && !clicked.GetComponent<UIButton>().isEnabled)
						Console.WriteLine(words[1] + " is disabled");
					else
						clicked.SendMessage("OnClick");
					break;
				case "screen":
					Screen();
					break;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					break;
			}
			return true;
		}

		static void Screen()
		{
			foreach (GameObject go in PlayerLoop.objects)
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (UILabel label in go.GetComponents<UILabel>())
				{
					if (label.enabled && !string.IsNullOrEmpty(label.text))
						Console.WriteLine(go.name + ": " + label.text);
				}
			}
		}
	}
}
