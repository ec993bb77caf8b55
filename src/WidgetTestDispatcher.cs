/*
 * A peer that raises two notification types through one multicast notify event; its attributes
 * declare which types it may dispatch. TestNotify sends an empty argument array and
 * TestNotifyDependency sends a single boxed int, 1000.
 */
using System;
using Svelto.PeersLinker;

[CanDispatch(typeof(TestItNotification)), CanDispatch(typeof(TestItNotificationDependency))]
public class WidgetTestDispatcher : IDispatcherPeer, IPeer
{
	private PeersLinker.NotificationDelegate notifyHandler;

	public event PeersLinker.NotificationDelegate notify
	{
		add
		{
			// Combine and Remove keep one multicast delegate; removing the last subscriber leaves
			// it null.
			this.notifyHandler = (PeersLinker.NotificationDelegate) Delegate.Combine(this.notifyHandler, value);
		}
		remove
		{
			this.notifyHandler = (PeersLinker.NotificationDelegate) Delegate.Remove(this.notifyHandler, value);
		}
	}

	public void TestNotify()
	{
		this.notifyHandler(typeof(TestItNotification), new object[0]);
	}

	public void TestNotifyDependency()
	{
		this.notifyHandler(typeof(TestItNotificationDependency), new object[]
		{
			1000
		});
	}
}
