/*
 * Returns a delayed teleport sound as an IEnumerator for coroutine use, and plays damaged-cube and
 * robot-explosion sounds.
 */
using System.Collections;
using UnityEngine;

public interface IMachineTeleportAudio
{
    IEnumerator PlayAudio(float delay, bool teleportIn, int soundIndex, GameObject target);
    void PlayDamagedCubeAudio(GameObject cube);
    void PlayExplodeRobotSound(GameObject robot);
}
