// Stand-in for the Svelto framework's signal chain: a signal sent from an object reaches the listeners on it and above it, up to the chain root.
using UnityEngine;

namespace Svelto.SignalChain
{
	public interface IChainListener
	{
		void Listen<T>(T message);
	}

	/// <summary>Marks the object where signals stop climbing.</summary>
	public interface IChainRoot
	{
	}

	public class SignalChain
	{
		readonly Transform _from;

		public SignalChain(Transform from)
		{
			_from = from;
		}

		/// <summary>Every IChainListener on the sending object and on each parent hears the message, up to and including the chain root.</summary>
		public void Send<T>(T message)
		{
			new BubbleSignal<IChainListener>(_from).TargetedDispatch(message);
		}
	}

	/// <summary>A signal that climbs from an object to the listeners of type TListener above it, up to the chain root.</summary>
	public class BubbleSignal<TListener> where TListener : IChainListener
	{
		readonly Transform _from;

		public BubbleSignal(Transform from)
		{
			_from = from;
		}

		public void TargetedDispatch<T>(T message)
		{
			for (Transform current = _from; current != null; current = current.parent)
			{
				foreach (TListener listener in current.GetComponents<TListener>())
					listener.Listen(message);
				if (current.GetComponent<IChainRoot>() != null)
					break;
			}
		}
	}
}
