/*
 * Links a test dispatcher and a test listener through a PeersLinker, then fires both test
 * notifications from the constructor.
 */
using Svelto.PeersLinker;

public class WidgetTestContext
{
	private WidgetTestDispatcher dispatcher = new WidgetTestDispatcher();

	private WidgetTestListener listener = new WidgetTestListener();

	private PeersLinker peersLinker = new PeersLinker();

	public WidgetTestContext()
	{
		this.peersLinker = new PeersLinker();
		this.peersLinker.Introduce(this.dispatcher);
		this.peersLinker.Introduce(this.listener);
		// TestNotify invokes its handler without a null check, so it throws NullReferenceException
		// if nothing has subscribed to notify by now.
		this.dispatcher.TestNotify();
		this.dispatcher.TestNotifyDependency();
	}
}
