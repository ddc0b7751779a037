/*
 * Keeps the screen's collider disabled except while the player is inside this trigger, so the
 * screen can be clicked only from within this area.
 */
using UnityEngine;

public class ExerciseStarter : MonoBehaviour
{
	public GameObject screen;

	void Start() {
		screen.GetComponent<Collider>().enabled = false;
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject == Lornevel.MonoSingleton<GameController>.Instance.Player) {
			screen.GetComponent<Collider>().enabled = true;
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.gameObject == Lornevel.MonoSingleton<GameController>.Instance.Player) {
			screen.GetComponent<Collider>().enabled = false;
		}
	}
}
