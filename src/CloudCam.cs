/*
 * Each frame turns this object to face the same way as the player camera, once one exists.
 */
using UnityEngine;

public class CloudCam : MonoBehaviour {
  public CloudCam() {

  }

  public void Update() {
    if (GameController.Instance.PlayerCamera == null) {
      return;
    }
    transform.forward = GameController.Instance.PlayerCamera.transform.forward;
  }
}
