// Stand-in for the Svelto framework's data structures: FasterList, a growable list read by index.
using System;

namespace Svelto.DataStructures
{
	public class FasterList<T>
	{
		T[] _buffer;
		int _count;

		public FasterList() : this(4)
		{
		}

		public FasterList(int initialSize)
		{
			_buffer = new T[Math.Max(initialSize, 1)];
		}

		public int Count
		{
			get { return _count; }
		}

		public T this[int index]
		{
			get
			{
				if ((uint)index >= (uint)_count)
					throw new ArgumentOutOfRangeException("index");
				return _buffer[index];
			}
		}

		public void Add(T item)
		{
			if (_count == _buffer.Length)
				Array.Resize(ref _buffer, _buffer.Length * 2);
			_buffer[_count++] = item;
		}

		public void AddRange(T[] items)
		{
			if (_count + items.Length > _buffer.Length)
				Array.Resize(ref _buffer, Math.Max(_buffer.Length * 2, _count + items.Length));
			Array.Copy(items, 0, _buffer, _count, items.Length);
			_count += items.Length;
		}

		public void Clear()
		{
			Array.Clear(_buffer, 0, _count);
			_count = 0;
		}
	}
}
