// Stand-in for the game engine's MonoBehaviour: engine messages by name, coroutines and serialized-field placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		internal void Added()
		{
			Placeholders.Fill(this);
			RunMessage("Awake");
			if (isActiveAndEnabled)
				RunMessage("OnEnable");
		}

		internal override void OnActiveChanged(bool active)
		{
			RunMessage(active ? "OnEnable" : "OnDisable");
		}

		internal override void DestroyComponent()
		{
			if (isActiveAndEnabled)
				RunMessage("OnDisable");
			RunMessage("OnDestroy");
			coroutines.Clear();
			base.DestroyComponent();
		}

		internal bool RunMessage(string methodName, object value = null)
		{
			for (Type type = GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (method.Name != methodName || method.IsGenericMethodDefinition)
						continue;
					ParameterInfo[] parameters = method.GetParameters();
					if (parameters.Length > 1 || (parameters.Length == 1 && value != null && !parameters[0].ParameterType.IsInstanceOfType(value)))
						continue;
					object result;
					try
					{
						result = method.Invoke(this, parameters.Length == 0 ? null : new object[] { value });
					}
					catch (TargetInvocationException e)
					{
						Debug.LogException(e.InnerException);
						return true;
					}
					if (result is IEnumerator)
						StartCoroutine((IEnumerator)result);
					return true;
				}
			}
			return false;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(routine);
			coroutines.Add(coroutine);
			coroutine.Step();
			if (coroutine.done)
				coroutines.Remove(coroutine);
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)method.Invoke(this, null));
		}

		public void StopCoroutine(Coroutine coroutine)
		{
			if (coroutine != null)
			{
				coroutine.done = true;
				coroutines.Remove(coroutine);
			}
		}

		public void StopCoroutine(IEnumerator routine)
		{
			coroutines.RemoveAll(c => c.routine == routine);
		}

		public void StopAllCoroutines()
		{
			coroutines.Clear();
		}

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(InvokeLater(methodName, time));
		}

		IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			RunMessage(methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	/// <summary>Gives each null serialized field of a Component or GameObject type a blank placeholder, as a scene would.</summary>
	static class Placeholders
	{
		[ThreadStatic] static int _depth;

		internal static void Fill(MonoBehaviour behaviour)
		{
			if (_depth > 3)
				return;
			_depth++;
			try
			{
				for (Type type = behaviour.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null)
							continue;
						if (field.IsInitOnly || field.GetValue(behaviour) != null)
							continue;
						object placeholder = Make(field.FieldType, field.Name, behaviour.transform);
						if (placeholder != null)
							field.SetValue(behaviour, placeholder);
					}
				}
			}
			finally
			{
				_depth--;
			}
		}

		static object Make(Type type, string name, Transform parent)
		{
			if (type == typeof(GameObject))
			{
				GameObject go = new GameObject(name);
				go.transform.SetParent(parent, false);
				return go;
			}
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
				return null;
			GameObject owner = new GameObject(name);
			owner.transform.SetParent(parent, false);
			if (type == typeof(Transform))
				return owner.transform;
			return owner.AddComponent(type);
		}
	}

	public class YieldInstruction
	{
	}

	public class Coroutine : YieldInstruction
	{
		internal readonly IEnumerator routine;
		readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
		internal bool done;
		float _waitUntil = -1f;
		Coroutine _waitFor;

		internal Coroutine(IEnumerator routine)
		{
			this.routine = routine;
			_stack.Push(routine);
		}

		internal void Step()
		{
			if (done)
				return;
			if (_waitUntil >= 0f)
			{
				if (Time.time < _waitUntil - 1E-05f)
					return;
				_waitUntil = -1f;
			}
			if (_waitFor != null)
			{
				if (!_waitFor.done)
					return;
				_waitFor = null;
			}
			while (_stack.Count > 0)
			{
				IEnumerator top = _stack.Peek();
				if (!top.MoveNext())
				{
					_stack.Pop();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator)
				{
					_stack.Push((IEnumerator)current);
					continue;
				}
				if (current is WaitForSeconds)
					_waitUntil = Time.time + ((WaitForSeconds)current).seconds;
				else if (current is Coroutine)
					_waitFor = (Coroutine)current;
				return;
			}
			done = true;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Yielding this sets no wait in Coroutine.Step, so the routine resumes at its next Step, just
	/// as after a yielded null, unlike the engine, which resumes it at the end of the current
	/// frame.
	/// </summary>
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>
	/// The same holds here: the routine resumes at the next Step, not after the engine's next
	/// fixed-timestep update.
	/// </summary>
	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}
}
