/*
 * Spins an object about world Y at 30 degrees per second and lets the left mouse button drag it,
 * with inertia after release. Auto rotation pauses until three seconds after the last held frame.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class RotatingPreview : MonoBehaviour
{
	private readonly float autoRotateSpeed = 30;
	private readonly float camDragSensitivity = 0.25f;
	private readonly float autoRotateDelay = 3;
	private readonly float rotateTreshold = 100 * 0.001f;
	private readonly float rotateDiminisher = 0.9f;

	private Vector3 previousMousePos;
	private Vector3 dragVector = Vector3.zero;
	private bool lmbWasDown;
	private bool autoRotate = true;
	private float rotateRestartTime = 0;
	public bool onlyDraggable = false;

	void Update ()
	{
		if (DragRotate())
		{
			autoRotate = false;
			rotateRestartTime = Time.time + autoRotateDelay;
		}
		if (autoRotate && !onlyDraggable)
		{
			transform.Rotate (0f, autoRotateSpeed * Time.deltaTime, 0f, Space.World);
		}
		if (Time.time > rotateRestartTime)
		{
			autoRotate = true;
		}
    }

    protected bool DragRotate()
    {
		bool lmbDown = Input.GetMouseButton(0);
		Vector3 mousePos = Input.mousePosition;

		if (lmbDown)
		{
			dragVector = previousMousePos - mousePos;
		}
		else
		{
			dragVector *= rotateDiminisher;
		}
		if (lmbDown && !lmbWasDown)
		{
			// On the press frame the old previous position is discarded, so the object does not
			// jump.
			dragVector = Vector3.zero;
		}

		if (dragVector.magnitude > rotateTreshold)
		{
			// A mouse move of 20 pixels to the right gives x = -20 and a turn of -5 degrees.
			transform.Rotate(0, dragVector.x * camDragSensitivity, 0,Space.World);
		}

		previousMousePos = mousePos;
		lmbWasDown = lmbDown;
		// lmbWasDown was just set to lmbDown, so this is true on every frame the button is held.
		return lmbDown && lmbWasDown;
    }
}
