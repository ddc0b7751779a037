/*
 * While something is inside the trigger, the player camera's movement lag is swapped for
 * TargetMovementLag. Start records the original lag and exit restores it. Any collider triggers
 * the change, and nothing happens unless the camera is an SPPlayerCamera.
 */
using UnityEngine;
using Lornevel;

public class TriggerMovementLag : MonoBehaviour
{
	/// <summary>
	/// Stays 0 if the camera was not an SPPlayerCamera at Start.
	/// </summary>
	private float OriginalMovementLag;
	public float TargetMovementLag = 2.0f;		
	
	void Start ()
	{
		var cam = GameController.Instance.PlayerCamera as SPPlayerCamera;
		if(cam != null)
		{
			OriginalMovementLag = cam.movementLag;
		}
	}
	
	void  OnTriggerEnter (Collider other)
	{
		var cam = GameController.Instance.PlayerCamera as SPPlayerCamera;
		if(cam != null)
		{
			cam.movementLag = TargetMovementLag;
		}
	}
	
	void  OnTriggerExit (Collider other)
	{
		var cam = GameController.Instance.PlayerCamera as SPPlayerCamera;
		if(cam != null)
		{
			cam.movementLag = OriginalMovementLag;
		}
	}

}
