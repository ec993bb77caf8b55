// Stand-in for the Svelto framework's tasks: enumerators run on the player loop by a hidden runner, one step a frame, and collections of them.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Svelto.Tasks
{
	public interface IAbstractTask
	{
		bool isDone { get; }
		float progress { get; }
		IAbstractTask OnComplete(Action<bool> action);
	}

	public interface ITask : IAbstractTask
	{
		void Execute();
	}

	/// <summary>Runs enumerators as coroutines of a behaviour on a hidden GameObject, so each steps once a frame.</summary>
	public sealed class TaskRunner
	{
		static readonly TaskRunner _instance = new TaskRunner();
		RunnerBehaviour _runner;

		public static TaskRunner Instance
		{
			get { return _instance; }
		}

		public void Run(IEnumerator task)
		{
			Runner.StartCoroutine(task);
		}

		public TaskRoutine CreateTask(IEnumerable task)
		{
			return new TaskRoutine(this, task);
		}

		internal RunnerBehaviour Runner
		{
			get
			{
				// The world's objects go when a scene ends, so a new runner is made when needed.
				if (_runner == null)
				{
					_runner = new GameObject("TaskRunner").AddComponent<RunnerBehaviour>();
				}
				return _runner;
			}
		}
	}

	sealed class RunnerBehaviour : MonoBehaviour
	{
	}

	/// <summary>A task that can be started, paused, resumed and stopped; each Start runs the enumerable afresh.</summary>
	public sealed class TaskRoutine
	{
		readonly TaskRunner _runner;
		readonly IEnumerable _task;
		Routine _routine;

		internal TaskRoutine(TaskRunner runner, IEnumerable task)
		{
			_runner = runner;
			_task = task;
		}

		public void Start()
		{
			Stop();
			_routine = new Routine(_task.GetEnumerator());
			_runner.Run(_routine);
		}

		public void Stop()
		{
			if (_routine != null)
				_routine.stopped = true;
			_routine = null;
		}

		public void Pause()
		{
			if (_routine != null)
				_routine.paused = true;
		}

		public void Resume()
		{
			if (_routine != null)
				_routine.paused = false;
		}

		sealed class Routine : IEnumerator
		{
			readonly Coroutine _coroutine;
			internal bool paused;
			internal bool stopped;

			public Routine(IEnumerator task)
			{
				_coroutine = new Coroutine(task);
			}

			public object Current
			{
				get { return null; }
			}

			public bool MoveNext()
			{
				if (stopped)
					return false;
				if (paused)
					return true;
				_coroutine.Step();
				return !_coroutine.done;
			}

			public void Reset()
			{
			}
		}
	}

	/// <summary>An enumerator that steps every task it holds once a step, and ends when they all have; it is empty again afterwards.</summary>
	public class ParallelTaskCollection : IEnumerator
	{
		readonly List<Coroutine> _tasks = new List<Coroutine>();

		public void Add(IEnumerator task)
		{
			_tasks.Add(new Coroutine(task));
		}

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			foreach (Coroutine task in _tasks.ToArray())
			{
				task.Step();
				if (task.done)
					_tasks.Remove(task);
			}
			return _tasks.Count > 0;
		}

		public void Reset()
		{
		}
	}
}
