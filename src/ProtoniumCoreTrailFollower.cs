/*
 * Moves this object to a rigidbody's world center of mass every frame, from SetTarget until
 * ClearTarget.
 */
using UnityEngine;

public class ProtoniumCoreTrailFollower : MonoBehaviour
{
    private Rigidbody target = null;

    private Transform trans;
    private void Update()
    {
        if(target != null)
        {
            trans.position = target.worldCenterOfMass;
        }
    }

    public void SetTarget(Rigidbody targetRigidbody)
    {
        trans = transform;
        target = targetRigidbody;
        // Snaps into place at once rather than waiting for the next frame.
        Update();
    }

    public void ClearTarget()
    {
        target = null;
    }

}
