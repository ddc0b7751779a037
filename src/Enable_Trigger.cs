/*
 * When the player enters this trigger and `TriggerToEnable` is set, it enables that object's
 * collider and disables this one's, handing activation on to the next trigger.
 */
using UnityEngine;

public class Enable_Trigger : MonoBehaviour {
	public GameObject TriggerToEnable;
	void OnTriggerEnter(Collider other) {
		if (other.gameObject == Lornevel.MonoSingleton<GameController>.Instance.Player && TriggerToEnable != null) {
			TriggerToEnable.GetComponent<Collider>().enabled = true;
			GetComponent<Collider>().enabled = false;
		}
	}
}
