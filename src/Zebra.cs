/*
 * At start, if the random-offset animation is Idle1, the capsule collider is reset to a fixed
 * center, radius 0.98 and height 3.02 along the z axis, which is direction 2. For any other
 * animation the collider is left as it is.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(RandomAnimationOffset))]
public class Zebra : MonoBehaviour {

	void Start () {

		string animName = gameObject.GetComponent<RandomAnimationOffset>().animName;
		CapsuleCollider capsule = gameObject.GetComponent<CapsuleCollider>();

		if(animName.Equals("Idle1")) {
			capsule.center = new Vector3(0.0f, 1.17f, 0.57f);
			capsule.radius = 0.98f;
			capsule.height = 3.02f;
			capsule.direction = 2;
		}
	}
}
