/*
 * Turns a door to openAngle about its local y axis, tweened over 1.5 seconds with a bounce or set
 * at once, and toggles a custom emissive highlight.
 */
using UnityEngine;

public class BlueCorridorDoorBehaviour : MonoBehaviour
{
    public GameObject door;
    public float openAngle;
    public ActorEmissiveHighlight actorEmissiveHighlight;

    private const float openTime = 1.5f;

    public void OpenDoor()
    {
        iTween.RotateTo(door, iTween.Hash(iTweenX.y, openAngle, iTweenX.islocal, true,
            iTweenX.time, openTime, iTweenX.easeType, iTween.EaseType.easeOutBounce));
    }

    public void SetDoorOpen()
    {
        Vector3 tf = door.transform.localRotation.eulerAngles;
        // Only y changes, so the door keeps its other local angles.
        tf.y = openAngle;
        door.transform.localRotation = Quaternion.Euler(tf);
    }

    public void SetCustomHighlight(bool active)
    {
        actorEmissiveHighlight.enabled = active;
    }
}
