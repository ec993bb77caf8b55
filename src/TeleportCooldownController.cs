using System;
using UnityEngine;

/// <summary>
/// A teleport is allowed until an attempt ends; the cooldown then runs before the next one.
/// </summary>
internal sealed class TeleportCooldownController : ITeleportCooldownController
{
	const float CooldownSeconds = 10f;

	float _cooldownEnd = float.MinValue;

	public event Action OnCooldownRestart = delegate { };
	public event Action OnTeleportAttemptStart = delegate { };
	public event Action OnTeleportAttemptEnd = delegate { };
	public event Action OnCooldownDeactivated = delegate { };

	public float GetCooldownTime()
	{
		return Mathf.Max(_cooldownEnd - Time.time, 0f);
	}

	public bool TeleportIsAllowed()
	{
		return Time.time >= _cooldownEnd;
	}

	public void TeleportAttemptStarted()
	{
		OnTeleportAttemptStart();
	}

	public void TeleportAttemptEnded()
	{
		OnTeleportAttemptEnd();
		_cooldownEnd = Time.time + CooldownSeconds;
		OnCooldownRestart();
	}
}
