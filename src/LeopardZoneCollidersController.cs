/*
 * Turns both zone collider objects on in Start and lets callers toggle the left and the right one
 * independently.
 */
using UnityEngine;

public class LeopardZoneCollidersController : MonoBehaviour {

    #region Editor Fields
    public GameObject leftCollider;
    public GameObject rightCollider;
    #endregion

    void Start() {
        leftCollider.SetActive(true);
        rightCollider.SetActive(true);
    }

    public void EnableLeftCollider(bool e) {
        leftCollider.SetActive(e);
    }

    public void EnableRightCollider(bool e) {
        rightCollider.SetActive(e);
    }
}
