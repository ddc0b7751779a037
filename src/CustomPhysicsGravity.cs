/*
 * Turns off the Rigidbody's own gravity and applies gravity itself each physics step, scaled by
 * magnifier; with no Rigidbody present the component destroys itself.
 */
using UnityEngine;

public class CustomPhysicsGravity : MonoBehaviour {

	public float magnifier = 1.0f;

	Rigidbody rigid;

	void Start() {
		this.rigid = this.GetComponent<Rigidbody>();
		if (this.rigid == null) {
			GameObject.Destroy(this);
			return;
		}
		this.rigid.useGravity = false;
	}

	void FixedUpdate() {
		if (this.rigid != null) {
			this.rigid.AddForce(Physics.gravity * this.rigid.mass * this.magnifier);
		}
	}

}
