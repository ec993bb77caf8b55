/*
 * A peer that maps each notification type to a new command. It returns a NotificationCommand
 * holding a weak reference to this listener, or a DependencyCommand that logs the value passed to
 * Chain. Any other type throws ArgumentException.
 */
using System;
using Svelto.Command;
using Svelto.PeersLinker;
using UnityEngine;

[CanListen(typeof(TestItNotificationDependency)), CanListen(typeof(TestItNotification))]
public class WidgetTestListener : IPeer, IPeerListener
{
	public ICommand CommandExecutedOnNotification(Type type)
	{
		if (type == typeof(TestItNotification))
		{
			return new WidgetTestListener.NotificationCommand(this);
		}
		if (type == typeof(TestItNotificationDependency))
		{
			return new WidgetTestListener.DependencyCommand();
		}
		throw new ArgumentException();
	}

	private sealed class DependencyCommand : CommandBase, ICommand
	{
		private int? value;

		public ICommand Chain<T>(T value)
		{
			// A value that is not an int becomes null, so the log then shows no number; a boxed
			// 1000 logs as 1000.
			this.value = (value as int?);
			return this;
		}

		public void Execute()
		{
			Debug.Log("TestItNotificationDependency " + this.value);
		}
	}

	private sealed class NotificationCommand : ICommand
	{
		private WeakReference<WidgetTestListener> listener;

		public NotificationCommand(WidgetTestListener target)
		{
			this.listener = new WeakReference<WidgetTestListener>(target);
		}

		public void Execute()
		{
			WidgetTestListener target;
			// Logs NO LISTENER when the listener has been collected, then logs the notification
			// either way.
			if (!this.listener.TryGetTarget(out target))
			{
				Debug.Log("NO LISTENER");
			}
			Debug.Log("TestItNotification");
		}
	}
}
