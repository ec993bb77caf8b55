// Stand-in for the Svelto framework's peers linker: dispatchers' notifications become commands of the listeners that can hear them.
using System;
using System.Collections.Generic;
using Svelto.Command;

namespace Svelto.PeersLinker
{
	public interface IPeer
	{
	}

	public interface IDispatcherPeer : IPeer
	{
		event PeersLinker.NotificationDelegate notify;
	}

	public interface IPeerListener : IPeer
	{
		ICommand CommandExecutedOnNotification(Type notification);
	}

	/// <summary>A notification type that a dispatcher may send.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class CanDispatchAttribute : Attribute
	{
		public readonly Type notification;

		public CanDispatchAttribute(Type notification)
		{
			this.notification = notification;
		}
	}

	/// <summary>A notification type that a listener hears.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class CanListenAttribute : Attribute
	{
		public readonly Type notification;

		public CanListenAttribute(Type notification)
		{
			this.notification = notification;
		}
	}

	/// <summary>
	/// Links the peers it is introduced to. When a dispatcher notifies a type it can dispatch, each
	/// listener that can listen to it gives a command; the notification's arguments are chained
	/// into the command in order, and the command is executed.
	/// </summary>
	public class PeersLinker
	{
		public delegate void NotificationDelegate(Type notification, object[] arguments);

		readonly List<IPeerListener> _listeners = new List<IPeerListener>();

		public void Introduce(IPeer peer)
		{
			if (peer is IPeerListener && !_listeners.Contains((IPeerListener)peer))
				_listeners.Add((IPeerListener)peer);

			IDispatcherPeer dispatcher = peer as IDispatcherPeer;
			if (dispatcher != null)
			{
				dispatcher.notify += delegate(Type notification, object[] arguments)
				{
					if (CanDispatch(dispatcher, notification))
						Notify(notification, arguments);
				};
			}
		}

		void Notify(Type notification, object[] arguments)
		{
			foreach (IPeerListener listener in _listeners.ToArray())
			{
				if (!CanListen(listener, notification))
					continue;
				ICommand command = listener.CommandExecutedOnNotification(notification);
				if (arguments != null)
				{
					foreach (object argument in arguments)
					{
						IInjectableCommand chained = command as IInjectableCommand;
						if (chained != null)
							command = chained.Chain(argument);
					}
				}
				command.Execute();
			}
		}

		static bool CanDispatch(IPeer peer, Type notification)
		{
			foreach (CanDispatchAttribute attribute in peer.GetType().GetCustomAttributes(typeof(CanDispatchAttribute), true))
			{
				if (attribute.notification == notification)
					return true;
			}
			return false;
		}

		static bool CanListen(IPeer peer, Type notification)
		{
			foreach (CanListenAttribute attribute in peer.GetType().GetCustomAttributes(typeof(CanListenAttribute), true))
			{
				if (attribute.notification == notification)
					return true;
			}
			return false;
		}
	}
}
