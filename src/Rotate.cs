using UnityEngine;

public class Rotate : MonoBehaviour
{
	public Vector3 rotationAxis = Vector3.up;
	public float speed = 2;
	
	/// <summary>
	/// Rotation is per frame, not per second, so the spin speed depends on frame rate.
	/// </summary>
	void Update()
	{
		transform.Rotate( rotationAxis * speed );
	}
}
