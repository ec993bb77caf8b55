// Stand-in for the Svelto framework's ticker: tickables ticked each frame and physics tickables each fixed step, from a GameObject on the player loop.
using System.Collections.Generic;
using UnityEngine;

namespace Svelto.Ticker
{
	public interface ITickable
	{
		void Tick(float deltaSec);
	}

	public interface IPhysicallyTickable
	{
		void PhysicsTick(float deltaSec);
	}

	public interface ITicker
	{
		void Add(ITickable tickable);
		void AddPhysic(IPhysicallyTickable tickable);
	}

	/// <summary>Ticks what it holds from a behaviour on its own GameObject: Update for tickables, FixedUpdate for physics tickables, in the order they were added.</summary>
	public class GameObjectTicker : ITicker
	{
		readonly TickBehaviour _behaviour;

		public GameObjectTicker()
		{
			_behaviour = new GameObject("GameObjectTicker").AddComponent<TickBehaviour>();
		}

		public void Add(ITickable tickable)
		{
			_behaviour.tickables.Add(tickable);
		}

		public void AddPhysic(IPhysicallyTickable tickable)
		{
			_behaviour.physicallyTickables.Add(tickable);
		}
	}

	sealed class TickBehaviour : MonoBehaviour
	{
		internal readonly List<ITickable> tickables = new List<ITickable>();
		internal readonly List<IPhysicallyTickable> physicallyTickables = new List<IPhysicallyTickable>();

		void Update()
		{
			foreach (ITickable tickable in tickables.ToArray())
				tickable.Tick(Time.deltaTime);
		}

		void FixedUpdate()
		{
			foreach (IPhysicallyTickable tickable in physicallyTickables.ToArray())
				tickable.PhysicsTick(Time.fixedDeltaTime);
		}
	}
}
