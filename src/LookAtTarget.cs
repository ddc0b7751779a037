/*
 * Turns this object toward target on each late frame, slerping by speed × deltaTime clamped to 1.
 * It does not turn when the target is within 0.001 units.
 */
using UnityEngine;

public class LookAtTarget : MonoBehaviour {
	public Transform target = null;
	public float speed = 8f;
	private Transform mTrans;

	void Start () { mTrans = transform; }
	
	void LateUpdate () {
		if (target != null) {
			Vector3 dir = target.position - mTrans.position;
			float mag = dir.magnitude;
			if (mag > 0.001f) {
				Quaternion rot = Quaternion.LookRotation(dir);
				mTrans.rotation = Quaternion.Slerp(mTrans.rotation, rot, Mathf.Clamp01(speed * Time.deltaTime));
			}
		}
	}
}
