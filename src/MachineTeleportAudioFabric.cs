/*
 * Posts named audio events on the game objects they belong to. The teleport sound is posted from a
 * coroutine after a delay; the damaged-cube and robot-explosion sounds are posted at once with no
 * parameter.
 */
using System.Collections;
using Fabric;
using UnityEngine;

/// <summary>
/// Plays the machine's teleport, damage and explosion sounds through the audio library.
/// </summary>
internal sealed class MachineTeleportAudioFabric : IMachineTeleportAudio
{
	/// <summary>
	/// The wait happens only if the caller runs this as a coroutine.
	/// </summary>
	public IEnumerator PlayAudio(float delay, bool teleportIn, int soundIndex, GameObject target)
	{
		yield return new WaitForSeconds(delay);
		// The flag picks the teleport-in or teleport-out event.
		AudioFabricGameEvents teleportEvent = teleportIn ? AudioFabricGameEvents.MachineTeleportIn : AudioFabricGameEvents.MachineTeleportOut;
		// soundIndex goes to the event as its parameter, and target is the object the sound plays
		// on.
		EventManager.Instance.PostEvent(AudioFabricEvent.Name(teleportEvent), EventAction.PlaySound, soundIndex, target);
	}

	public void PlayDamagedCubeAudio(GameObject cube)
	{
		EventManager.Instance.PostEvent(AudioFabricEvent.Name(AudioFabricGameEvents.DamagedCube), EventAction.PlaySound, null, cube);
	}

	public void PlayExplodeRobotSound(GameObject robot)
	{
		EventManager.Instance.PostEvent(AudioFabricEvent.Name(AudioFabricGameEvents.ExplodeRobot), EventAction.PlaySound, null, robot);
	}
}
