/*
 * When OnClick is called, deactivates each non-null object in toDisable, or with toggle set flips
 * each one's active state.
 */
using UnityEngine;

public class DisableObjects : MonoBehaviour {
	public GameObject[] toDisable;
	public bool toggle;

	public void Disable () {
		foreach (GameObject item in toDisable) {
			if (item != null) {
				item.SetActive (false);
			}
		}
	}

	public void OnClick () {
		if (!toggle) {
			Disable ();
		} else if (toggle) {
			Toggle ();
		}
	}

	public void Toggle () {
		foreach (GameObject item in toDisable) {
			// Uses the object's own active flag, so a child under an inactive parent still flips.
			if (item != null && item.activeSelf) {
				item.SetActive (false);
			} else if (item != null) {
				item.SetActive (true);
			}
		}
	}

}
