// Stand-in for the native overlay game-events library and its wrapper (OWGameEvents.OwGameEventsDllWrapper): the native library cannot be had, so this in-process replacement keeps the events and info keys it is sent and prints each to standard output.
using System;
using System.Collections.Generic;
using System.Text;

namespace OWGameEvents
{
	/// <summary>Channel handles are IntPtr; names and data are 8-bit character buffers (byte[]).</summary>
	public static class OwGameEventsDllWrapper
	{
		public struct OwGameEvent
		{
			byte[] _name;
			byte[] _data;

			public void SetName(byte[] name)
			{
				_name = name;
			}

			public void SetData(byte[] data)
			{
				_data = data;
			}

			public string name
			{
				get { return Text(_name); }
			}

			public string data
			{
				get { return Text(_data); }
			}

			static string Text(byte[] chars)
			{
				if (chars == null)
					return "";
				int length = Array.IndexOf(chars, (byte)0);
				return Encoding.UTF8.GetString(chars, 0, length < 0 ? chars.Length : length);
			}
		}

		public class InfoKey
		{
			public string category;
			public string key;
			public string value;
		}

		/// <summary>Every event triggered, in order.</summary>
		public static readonly List<OwGameEvent> triggeredEvents = new List<OwGameEvent>();

		/// <summary>Every committed info transaction, in order, each with the keys set inside it.</summary>
		public static readonly List<List<InfoKey>> committedInfo = new List<List<InfoKey>>();

		static List<InfoKey> _transaction;

		public static void owgame_events_trigger_event(IntPtr channel, ref OwGameEvent gameEvent)
		{
			triggeredEvents.Add(gameEvent);
			Console.WriteLine("overlay event: " + gameEvent.name + " " + gameEvent.data);
		}

		public static void owgame_events_begin_info_transaction(IntPtr channel)
		{
			_transaction = new List<InfoKey>();
		}

		/// <summary>A key set outside a transaction is committed on its own.</summary>
		public static void owgame_events_set_info_key(IntPtr channel, string category, string key, uint length, string value)
		{
			InfoKey info = new InfoKey();
			info.category = category;
			info.key = key;
			info.value = value == null ? null : value.Substring(0, (int)Math.Min(length, (uint)value.Length));
			if (_transaction != null)
				_transaction.Add(info);
			else
				committedInfo.Add(new List<InfoKey> { info });
		}

		public static void owgame_events_commit_info_transaction(IntPtr channel)
		{
			if (_transaction == null)
				return;
			committedInfo.Add(_transaction);
			foreach (InfoKey info in _transaction)
				Console.WriteLine("overlay info: " + info.category + " " + info.key + " " + info.value);
			_transaction = null;
		}
	}
}
