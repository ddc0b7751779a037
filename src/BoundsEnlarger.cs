using UnityEngine;

public class BoundsEnlarger : MonoBehaviour {
	/// <summary>
	/// Only stores the multiplier; this component has no behaviour of its own.
	/// </summary>
	public float multiplier = 2f;
	// Use this for initialization
	void Start () {
	
	}
}
