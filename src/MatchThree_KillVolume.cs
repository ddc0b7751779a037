/*
 * Trigger volume that destroys the GameObject of any collider entering it.
 */
using UnityEngine;

public class MatchThree_KillVolume : MonoBehaviour {

	void OnTriggerEnter (Collider other) {
		Destroy (other.gameObject);
	}
}
