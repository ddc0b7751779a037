/*
 * Destroys its GameObject executionTime seconds after Start, which is 1 s by default.
 */
using UnityEngine;

public class MatchThree_DestroySelf : MonoBehaviour {

	public float executionTime = 1;
	void Start () {
		Invoke ("Execute", executionTime);
	}

	void Execute() {
		Destroy (gameObject);
	}
}
