// Stand-in for the backend client library's Message (PlayerIOClient): a typed message with an ordered list of values read back by index.
using System;
using System.Collections.Generic;
using System.Text;

namespace PlayerIOClient
{
	public class Message
	{
		readonly List<object> _values = new List<object>();

		public Message(string type, params object[] parameters)
		{
			Type = type;
			Add(parameters);
		}

		public static Message Create(string type, params object[] parameters)
		{
			return new Message(type, parameters);
		}

		public string Type { get; set; }

		public uint Count
		{
			get { return (uint)_values.Count; }
		}

		public object this[uint index]
		{
			get { return _values[(int)index]; }
		}

		public void Add(string value) { _values.Add(value); }
		public void Add(int value) { _values.Add(value); }
		public void Add(uint value) { _values.Add(value); }
		public void Add(long value) { _values.Add(value); }
		public void Add(ulong value) { _values.Add(value); }
		public void Add(bool value) { _values.Add(value); }
		public void Add(float value) { _values.Add(value); }
		public void Add(double value) { _values.Add(value); }
		public void Add(byte[] value) { _values.Add(value); }
		public void Add(DateTime value) { _values.Add(value); }

		/// <summary>Adds each value in order; an enum value goes in as its underlying number.</summary>
		public void Add(params object[] parameters)
		{
			if (parameters == null)
				return;
			foreach (object value in parameters)
			{
				if (value is Enum)
					_values.Add(Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType())));
				else
					_values.Add(value);
			}
		}

		public string GetString(uint index) { return Get<string>(index); }
		public int GetInt(uint index) { return Get<int>(index); }
		public uint GetUInt(uint index) { return Get<uint>(index); }
		public long GetLong(uint index) { return Get<long>(index); }
		public ulong GetULong(uint index) { return Get<ulong>(index); }
		public bool GetBoolean(uint index) { return Get<bool>(index); }
		public float GetFloat(uint index) { return Get<float>(index); }
		public double GetDouble(uint index) { return Get<double>(index); }
		public byte[] GetByteArray(uint index) { return Get<byte[]>(index); }
		public DateTime GetDateTime(uint index) { return Get<DateTime>(index); }

		T Get<T>(uint index)
		{
			if (index >= Count)
				throw new ArgumentOutOfRangeException("index", "Message '" + Type + "' has " + Count + " values, no value at " + index);
			object value = _values[(int)index];
			if (value == null && default(T) == null)
				return default(T);
			if (!(value is T))
				throw new InvalidCastException("Value " + index + " of message '" + Type + "' is " + (value == null ? "null" : value.GetType().Name) + ", not " + typeof(T).Name);
			return (T)value;
		}

		public override string ToString()
		{
			StringBuilder text = new StringBuilder(Type);
			foreach (object value in _values)
				text.Append(' ').Append(value);
			return text.ToString();
		}
	}
}
