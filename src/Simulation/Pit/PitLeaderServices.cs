// Pit-mode services that the match composition root only binds or builds.

namespace Simulation.Pit
{
	internal sealed class PitLeaderCrownObserver
	{
	}

	internal sealed class PitLeaderGraphicalEffect
	{
	}
}
