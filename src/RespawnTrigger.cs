using UnityEngine;

/// <summary>
/// Respawns player if he touches a <seealso cref="Collider.isTrigger"/> on the gameobject.
/// </summary>
public class RespawnTrigger : MonoBehaviour
{
	void OnTriggerEnter(Collider other) {
		if (other.gameObject == GameController.Instance.Player) {
			// Any trigger collider on this object respawns the player on contact.
			GameController.Instance.Respawn();
		}
	}
}
