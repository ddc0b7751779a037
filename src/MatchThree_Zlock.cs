/*
 * While fixpos is set and a MatchThreeController exists, it pins the rigidbody to Z = 0 on every
 * physics step. Starting 2 seconds after Awake, it also watches local Y, and once Y rises above
 * -2.4 it sets the controller's alive flag to false.
 */
using UnityEngine;

public class MatchThree_Zlock : MonoBehaviour {
	bool CheckEnabled = false;

	void Awake() {
		Invoke ("StartChecking", 2);
	}
		
	void FixedUpdate(){
		if (MatchThreeController.Instance != null && fixpos) {
			GetComponent<Rigidbody> ().position = new Vector3 (GetComponent<Rigidbody> ().position.x, GetComponent<Rigidbody> ().position.y, 0.0f);
			if (CheckEnabled) {
				// The check switches itself off after the first trigger, so alive is set to false
				// only once.
				if (transform.localPosition.y > -2.4) {
					MatchThreeController.Instance.alive = false;
					CheckEnabled = false;
				}
			}
		}
	}

	void StartChecking() {
		CheckEnabled = true;
	}

	public bool fixpos = true;
}
