/*
 * Spins the object at 60 degrees per second about its local up axis. Each click pauses or resumes
 * the spin, and resuming reverses the direction.
 */
using UnityEngine;

public class AutoRotateObject : MonoBehaviour
{
	public int dir = 1;
	private bool rotating = true;


	void Update ()
	{
		if (rotating) transform.Rotate (Vector3.up * 60 * Time.deltaTime * dir);
	}

	void OnMouseDown ()
	{
		rotating = !rotating;
		if (rotating) dir = dir < 0 ? 1 : -1;
	}
}
