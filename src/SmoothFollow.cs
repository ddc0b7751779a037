/*
 * Each frame after updates, moves the camera toward a spot distance behind the target along the
 * target's yaw. Yaw and height are eased toward their targets rather than snapped, and then the
 * camera faces the target. It does nothing while target is unset.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]

public class SmoothFollow : MonoBehaviour {
	
	public Transform target;
	public float distance = 10f;
	public float height = 5f;
	public float heightDamping = 2f;
	public float rotationDamping = 3f;
	
	void LateUpdate () {
		if (!target)
			return;
		
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Each frame closes a fixed share of the gap: with damping 3 and a 0.02 s frame, 6%.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		// Height is set on its own after the offset, so it keeps the eased value and does not
		// follow the target's y at once.
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		transform.LookAt(target);
	}
}
