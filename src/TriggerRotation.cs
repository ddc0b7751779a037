/*
 * Spins this object about its local forward axis at RotationSpeed degrees per second, but only
 * while the player is inside its trigger collider.
 */
using Lornevel;
using UnityEngine;

public class TriggerRotation : MonoBehaviour
{

  private bool canRotate;

  public float RotationSpeed = 45;

  private void Update()
  {
    if (!canRotate)
    {
      return;
    }
    gameObject.transform.Rotate(Vector3.forward*RotationSpeed * Time.deltaTime,Space.Self);
  }

  private void OnTriggerEnter(Collider other)
  {
    // Only the GameController's player object toggles rotation; other colliders are ignored.
    if (other.gameObject == GameController.Instance.Player)
      canRotate = true;
  }

  private void OnTriggerExit(Collider other)
  {
    if (other.gameObject == GameController.Instance.Player)
      canRotate = false;
  }
}
