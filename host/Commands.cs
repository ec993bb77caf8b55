// The host's standard-input commands: frames, key, click, signal, screen and quit.
using System;
using Svelto.SignalChain;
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
				case "signal":
					GameObject sender = words.Length > 2 ? GameObject.Find(words[1]) : null;
					if (sender == null)
						Console.WriteLine("usage: signal OBJECT VALUE, with OBJECT an active object");
					else
						Signal(sender, words[2]);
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

		/// <summary>Sends a ButtonType by name, or else a number, up the signal chain from the object.</summary>
		static void Signal(GameObject sender, string value)
		{
			SignalChain chain = new SignalChain(sender.transform);
			int number;
			ButtonType button;
			if (int.TryParse(value, out number))
				chain.Send(number);
			else if (Enum.TryParse(value, out button))
				chain.Send(button);
			else
				Console.WriteLine("unknown signal value: " + value);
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
