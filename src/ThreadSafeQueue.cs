using System.Collections.Generic;

/// <summary>
/// A queue that any thread may fill; DequeueAll empties it at once.
/// </summary>
public class ThreadSafeQueue<T>
{
	readonly Queue<T> _queue = new Queue<T>();
	readonly object _lock = new object();

	public int Count
	{
		get
		{
			lock (_lock)
				return _queue.Count;
		}
	}

	public void Enqueue(T item)
	{
		lock (_lock)
			_queue.Enqueue(item);
	}

	public List<T> DequeueAll()
	{
		lock (_lock)
		{
			List<T> items = new List<T>(_queue);
			_queue.Clear();
			return items;
		}
	}
}
