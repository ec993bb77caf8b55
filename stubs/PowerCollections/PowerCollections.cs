// Stand-in for the collections library (Wintellect.PowerCollections): BigList, a list in insertion order, and Set, an unordered set.
using System.Collections;
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
	public class BigList<T> : IList<T>
	{
		readonly List<T> _items = new List<T>();

		public int Count
		{
			get { return _items.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public T this[int index]
		{
			get { return _items[index]; }
			set { _items[index] = value; }
		}

		public void Add(T item)
		{
			_items.Add(item);
		}

		public void Insert(int index, T item)
		{
			_items.Insert(index, item);
		}

		public int IndexOf(T item)
		{
			return _items.IndexOf(item);
		}

		public bool Contains(T item)
		{
			return _items.Contains(item);
		}

		public bool Remove(T item)
		{
			return _items.Remove(item);
		}

		public void RemoveAt(int index)
		{
			_items.RemoveAt(index);
		}

		public void Clear()
		{
			_items.Clear();
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			_items.CopyTo(array, arrayIndex);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class Set<T> : ICollection<T>
	{
		readonly HashSet<T> _items = new HashSet<T>();

		public int Count
		{
			get { return _items.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public void Add(T item)
		{
			_items.Add(item);
		}

		public bool Contains(T item)
		{
			return _items.Contains(item);
		}

		public bool Remove(T item)
		{
			return _items.Remove(item);
		}

		public void Clear()
		{
			_items.Clear();
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			_items.CopyTo(array, arrayIndex);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
