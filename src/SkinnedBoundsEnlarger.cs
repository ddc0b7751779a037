/*
 * Holds a multiplier, 20 by default, that can be set in the inspector.
 */
using UnityEngine;

public class SkinnedBoundsEnlarger : MonoBehaviour {

	public float multiplier = 20;

	void Start () {
	}	
}
