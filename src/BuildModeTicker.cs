/*
 * Hands each tick from the Svelto ticker on to BuildModePresenter.Tick, where Escape is checked.
 */
using Svelto.Ticker;

internal sealed class BuildModeTicker : ITickable
{
	readonly BuildModePresenter _presenter;

	public BuildModeTicker(BuildModePresenter presenter)
	{
		_presenter = presenter;
	}

	public void Tick(float deltaSec)
	{
		_presenter.Tick(deltaSec);
	}
}
