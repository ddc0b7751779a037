/*
 * Stores a float multiplier (default 2); CopyTo adds this component to another GameObject with the
 * same value.
 */
using UnityEngine;

public class ActorBoundsEnlarger : MonoBehaviour, IClonableBehaviour {
	public float multiplier = 2f;
	// Use this for initialization
	void Start () {
	
	}

	public MonoBehaviour CopyTo(GameObject obj) {
		var bel = obj.AddComponent<ActorBoundsEnlarger>();
		bel.multiplier = multiplier;
		return bel;
	}
}
