using UnityEngine;

/// <summary>
/// Has no behaviour. The handler name is lowercase, so Unity never calls it as a collision message.
/// </summary>
public class BlinkendeHitOut : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void onCollisionEnter(Collision collision)
	{
	}
}
