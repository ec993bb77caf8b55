// Stand-in for the audio library (Fabric): EventManager keeps each event it is posted, in order, so a run can show what would have played.
using System.Collections.Generic;
using UnityEngine;

namespace Fabric
{
	public enum EventAction
	{
		PlaySound,
		StopSound
	}

	public class PostedEvent
	{
		public string eventName;
		public EventAction eventAction;
		public object parameter;
		public GameObject parentGameObject;

		public override string ToString()
		{
			return eventAction + " " + eventName;
		}
	}

	public class EventManager
	{
		static EventManager _instance;

		public readonly List<PostedEvent> posted = new List<PostedEvent>();

		public static EventManager Instance
		{
			get
			{
				if (_instance == null)
					_instance = new EventManager();
				return _instance;
			}
		}

		public bool PostEvent(string eventName)
		{
			return PostEvent(eventName, EventAction.PlaySound, null, null);
		}

		public bool PostEvent(string eventName, EventAction eventAction, object parameter, GameObject parentGameObject)
		{
			PostedEvent posting = new PostedEvent();
			posting.eventName = eventName;
			posting.eventAction = eventAction;
			posting.parameter = parameter;
			posting.parentGameObject = parentGameObject;
			posted.Add(posting);
			return true;
		}
	}

	/// <summary>A group of sounds in the scene's audio tree.</summary>
	public class GroupComponent : MonoBehaviour
	{
	}
}
