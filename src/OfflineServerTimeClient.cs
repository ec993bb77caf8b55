using UnityEngine;

/// <summary>
/// The server time of a match with no server: the local game time.
/// </summary>
internal sealed class OfflineServerTimeClient : IServerTimeClient
{
	public float time
	{
		get
		{
			return Time.time;
		}
		set
		{
		}
	}
}
