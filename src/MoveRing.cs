/*
 * Lets the player drag the ring with the mouse at a capped speed, while the controller turns the
 * ring toward the nearest guide every frame.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class MoveRing : MonoBehaviour
{
	public RingController ringController;
	private Vector3 screenPoint;
	private Vector3 offset;
	private static float MaxMovementSpeed = 20f;

	void Update()
	{
		ringController.ChangeRotation();
	}

	public void OnMouseDown()
	{
		ringController.mouseCursorOnRing = true;
		if (ringController.movingAllowed){
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			// The offset keeps the grab point under the cursor, so the ring does not jump to
			// center on the mouse.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		}
	}

	public void OnMouseDrag()
	{
		if (ringController.movingAllowed && ringController.mouseCursorOnRing)
		{
			Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			Vector3 desiredPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			Vector3 newMove = desiredPosition - transform.position;
			// Speeds are compared squared to skip a square root. For example, a 1 unit jump in a
			// 0.02 s frame is 50 units/s, which is over the cap of 20, so the ring moves only 0.4
			// units toward the cursor.
			float newSpeed = newMove.sqrMagnitude / (Time.deltaTime * Time.deltaTime);
			if (newSpeed > (MaxMovementSpeed * MaxMovementSpeed)) {
				transform.position = (transform.position += newMove.normalized * MaxMovementSpeed * Time.deltaTime);
			} else {
				transform.position = desiredPosition;
			}
		}
	}
}
