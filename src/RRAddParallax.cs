/*
 * Each frame after updates, moves the object to a scaled copy of the camera's x and y and keeps
 * its own z.
 */
using UnityEngine;

public class RRAddParallax : MonoBehaviour {
	public float multiplierX = 0.9f;
	public float multiplierY = 0.95f;
	void LateUpdate () {
		if(Camera.main != null)
			transform.position = new Vector3 (Camera.main.transform.position.x*multiplierX, Camera.main.transform.position.y*multiplierY, transform.position.z);
	}
}
