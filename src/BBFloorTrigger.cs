/*
 * Forwards every trigger entry on this collider to the assigned controller, passing both the
 * object and its collider.
 */
using UnityEngine;

public class BBFloorTrigger : MonoBehaviour {

    public BlinkendeBlikjesController controller;

    void OnTriggerEnter(Collider other)
    {
        controller.OnFloorTriggerEnter(other.gameObject, other);
    }
}
