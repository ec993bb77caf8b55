using Svelto.IoC;
using UnityEngine;

/// <summary>
/// Advances the server time by each frame's time.
/// </summary>
internal sealed class ServerTimeClientTicker : MonoBehaviour
{
	[Inject]
	public IServerTimeClient ServerTime { private get; set; }

	private void Update()
	{
		ServerTime.time += Time.deltaTime;
	}
}
