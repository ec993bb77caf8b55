/*
 * Swaps ambient audio through Fabric events as colliders cross this trigger: an entering
 * CharacterMotorEx starts the play-region ambience and stops the master tracks, and an exit
 * reverses this.
 */
using Fabric;
using Utility;
using UnityEngine;

public class ROBOAudioFabricAmbTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.GetComponent<CharacterMotorEx>() != null)
        {
            Utility.Console.Log("Human!!!");
            EventManager.Instance.PostEvent("Amb_IntoPlayRegion", EventAction.PlaySound, null, gameObject);

            EventManager.Instance.PostEvent("Amb_MasterTracks", EventAction.StopSound, null, gameObject);
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Exit has no CharacterMotorEx check, so any collider that leaves fires these events.
        Utility.Console.Log("Outside Quad!");
        EventManager.Instance.PostEvent("Amb_MasterTracks", EventAction.PlaySound, null, gameObject);
        EventManager.Instance.PostEvent("Amb_IntoPlayRegion", EventAction.StopSound, null, gameObject);
        EventManager.Instance.PostEvent("Amb_OutOfPlayRegion", EventAction.StopSound, null, gameObject);
    }

}
