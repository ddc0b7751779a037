using UnityEngine;

/// <summary>
/// Empty behaviour; it does nothing at runtime.
/// </summary>
public class Refectorium_RobotArmBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
