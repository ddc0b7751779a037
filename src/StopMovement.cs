/*
 * When an object named "Up" enters, the controller goes back to the START message.
 */
using UnityEngine;

public class StopMovement : MonoBehaviour {

	public RingController ringController;

	void OnTriggerEnter(Collider other){
		if (other.name == "Up"){
			Debug.Log("Stop dragging!");
			ringController.OnEnterStart();
		}
	}

}
