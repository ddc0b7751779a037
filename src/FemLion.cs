/*
 * Reshapes the capsule collider to match the pose chosen by RandomAnimationOffset. IdleSleeping1
 * gets a lying capsule and Idle2 a shifted, taller one, while other poses keep the collider's
 * existing values.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(RandomAnimationOffset))]
public class FemLion : MonoBehaviour {

	void Start () {
		string pos = gameObject.GetComponent<RandomAnimationOffset>().animName;
		CapsuleCollider cc = gameObject.GetComponent<CapsuleCollider>();
		
		if(pos.Equals("IdleSleeping1")){
			cc.center = new Vector3(-0.82f, 0.51f, -0.07f);
			cc.radius = 0.75f;
			cc.height = 2.53f;
			// Direction 0 lays the capsule along the local X axis.
			cc.direction = 0;
		}
		if(pos.Equals("Idle2")){
			cc.center = new Vector3(0, 0.74f, 0.47f);
			cc.height = 2.89f;
		}
	}
}
