/*
 * Picks the first live rigidbody from a list of bodies and packs its state, its centre of mass,
 * the weapon's aim point and the current time into a byte payload. The chosen body is cached and
 * chosen again only when it has been destroyed or deactivated. Disable stops all further payloads.
 */
using System.Collections.Generic;
using UnityEngine;

internal sealed class HitboxTracker
{

    public List<BodyEntry> Bodies = new List<BodyEntry>();



    public WeaponRaycast Weapon;



    private Rigidbody activeBody;



    private bool disabled;



    public void DrawBodyGizmo()
    {

        if ((this.Bodies != null) && (this.Bodies.Count > 0))
        {

            // centerOfMass is local to the body, so it is rotated and offset by the body position
            // to get a world point. Only the first body is drawn.
            Gizmos.DrawSphere(this.Bodies[0].body.rotation * this.Bodies[0].body.centerOfMass + this.Bodies[0].body.position, 0.2f);

        }

    }



    public void Disable()
    {

        this.disabled = true;

    }



    /// <summary>
    /// Returns null when disabled, when there is no weapon, when there are no bodies, or when no
    /// body is active in the hierarchy.
    /// </summary>
    public byte[] BuildPayload()
    {

        if (this.disabled || (this.Weapon == null) || (this.Bodies.Count == 0))
        {

            return null;

        }

        if ((this.activeBody == null) || !this.activeBody.gameObject.activeInHierarchy)
        {

            this.SelectActiveBody();

        }

        if (this.activeBody == null)
        {

            return null;

        }

        BodySnapshot snapshot = new BodySnapshot(this.activeBody, this.activeBody.centerOfMass, this.Weapon.aimPoint, Time.time);

        return snapshot.ToBytes();

    }



    /// <summary>
    /// Keeps list order, so the earliest non-null active body wins; activeBody is left null when
    /// none qualifies.
    /// </summary>
    private void SelectActiveBody()
    {

        for (int index = 0; index < this.Bodies.Count; index++)
        {

            if (this.Bodies[index].body != null && this.Bodies[index].body.gameObject.activeInHierarchy)
            {

                this.activeBody = this.Bodies[index].body;

                return;

            }

        }

        this.activeBody = null;

    }

}
