// The host's standard-input commands: frames, key, mouse, click, signal, server, screen and quit.
using System;
using System.Globalization;
using System.Reflection;
using Svelto.SignalChain;
using UnityEngine;

namespace Host
{
	public static class Commands
	{
		/// <summary>Runs one command line; false ends the run.</summary>
		public static bool Run(string line)
		{
			// Only spaces split words and runs of them collapse; a tab inside a line stays part of
			// a word.
			string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// A blank line is skipped and the run goes on.
			if (words.Length == 0)
				return true;
			switch (words[0])
			{
				case "quit":
					// Program stops reading input on false and quits the player loop.
					return false;
				case "frames":
					int frames = 1;
					// A missing count runs one frame; a count that does not parse runs none and
					// prints the usage.
					if (words.Length < 2 || int.TryParse(words[1], out frames))
						PlayerLoop.RunFrames(frames);
					else
						Console.WriteLine("usage: frames N");
					break;
				case "key":
					KeyCode key;
					// Key names are matched case-sensitively against KeyCode.
					if (words.Length > 1 && Enum.TryParse(words[1], out key))
						Input.PressKey(key);
					else
						Console.WriteLine("unknown key");
					break;
				case "mouse":
					float x, y, wheel = 0f;
					// The wheel defaults to 0 and numbers use a dot as decimal mark, so "mouse 1.5
					// -2" moves by (1.5, -2, 0).
					if (words.Length > 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y) && (words.Length < 4 || float.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out wheel)))
						Input.MoveMouse(x, y, wheel);
					else
						Console.WriteLine("usage: mouse DX DY [WHEEL]");
					break;
				case "click":
					GameObject clicked = words.Length > 1 ? GameObject.Find(words[1]) : null;
					// Find sees only active objects; an object without a UIButton is clicked
					// regardless, one whose UIButton is not enabled is not.
					if (clicked == null)
						Console.WriteLine("no active object named " + (words.Length > 1 ? words[1] : ""));
					else if (clicked.GetComponent<UIButton>() != null && !clicked.GetComponent<UIButton>().isEnabled)
						Console.WriteLine(words[1] + " is disabled");
					else
						clicked.SendMessage("OnClick");
					break;
				case "signal":
					// Both the object and the value are required; words after the value are
					// ignored.
					GameObject sender = words.Length > 2 ? GameObject.Find(words[1]) : null;
					if (sender == null)
						Console.WriteLine("usage: signal OBJECT VALUE, with OBJECT an active object");
					else
						Signal(sender, words[2]);
					break;
				case "server":
					if (words.Length < 2)
						Console.WriteLine("usage: server EVENT [VALUES]");
					else
						Server(words);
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

		/// <summary>Sends a number as a uint, or else a ButtonType by name, or else the text, up the signal chain from the object.</summary>
		static void Signal(GameObject sender, string value)
		{
			// The number test comes first, so "3" goes out as a uint rather than a ButtonType.
			SignalChain chain = new SignalChain(sender.transform);
			uint number;
			ButtonType button;
			if (uint.TryParse(value, out number))
				chain.Send(number);
			else if (Enum.TryParse(value, out button))
				chain.Send(button);
			else
				chain.Send(value);
		}

		/// <summary>Has the game-server stand-in send the event, its payload built from the values in the order of the payload's constructor (a Vector3 as x,y,z, a list as a,b,c).</summary>
		static void Server(string[] words)
		{
			NetworkEvents.NetworkEvent networkEvent;
			if (!Enum.TryParse(words[1], out networkEvent))
			{
				Console.WriteLine("unknown event: " + words[1]);
				return;
			}
			if (GameServerStandIn.GameServer.current == null)
			{
				Console.WriteLine("no game server is listening");
				return;
			}
			// The first object in the loop's list with a NetworkEventDispatcher is used; later
			// ones are not read.
			NetworkEventDispatcher dispatcher = null;
			foreach (GameObject go in PlayerLoop.objects)
			{
				if (dispatcher == null)
					dispatcher = go.GetComponent<NetworkEventDispatcher>();
			}
			// Without a dispatcher the base AttackEvent is built, whose remaining constructor
			// takes no values.
			Type payloadType = dispatcher == null ? typeof(AttackEvent) : dispatcher.GetPayloadType(networkEvent);
			ConstructorInfo constructor = null;
			// The byte[] constructor reads a received payload, so it is passed over; of the
			// others, the last one reflection lists is kept.
			foreach (ConstructorInfo candidate in payloadType.GetConstructors())
			{
				ParameterInfo[] parameters = candidate.GetParameters();
				if (parameters.Length != 1 || parameters[0].ParameterType != typeof(byte[]))
					constructor = candidate;
			}
			ParameterInfo[] arguments = constructor.GetParameters();
			object[] values = new object[arguments.Length];
			for (int i = 0; i < arguments.Length; i++)
				values[i] = Parse(arguments[i].ParameterType, i + 2 < words.Length ? words[i + 2] : null);
			// The event goes out under the name as typed, with the payload's Serialize bytes.
			GameServerStandIn.GameServer.current.Send(words[1], ((AttackEvent)constructor.Invoke(values)).Serialize());
		}

		/// <summary>
		/// A null word gives a zero or empty value; a word that does not fit throws, and Program
		/// prints the exception.
		/// </summary>
		static object Parse(Type type, string text)
		{
			if (type == typeof(Vector3))
			{
				string[] xyz = (text ?? "0,0,0").Split(',');
				return new Vector3(float.Parse(xyz[0], CultureInfo.InvariantCulture), float.Parse(xyz[1], CultureInfo.InvariantCulture), float.Parse(xyz[2], CultureInfo.InvariantCulture));
			}
			if (type == typeof(int[]))
				return text == null ? new int[0] : Array.ConvertAll(text.Split(','), int.Parse);
			if (type.IsEnum)
				return text == null ? Enum.ToObject(type, 0) : Enum.Parse(type, text);
			if (type == typeof(string))
				return text ?? "";
			// Other reference types are built with their parameterless constructor and the word is
			// ignored.
			if (!type.IsValueType)
				return Activator.CreateInstance(type);
			return text == null ? Activator.CreateInstance(type) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Prints each enabled, non-empty UILabel on objects active in the hierarchy, as "name:
		/// text".
		/// </summary>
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
