/*
 * Shows a level button as locked or playable and, when an unlocked one is clicked, loads the scene
 * "SB_Level" followed by its index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Lornevel.Networking;

public class RuimteRaadsel_LevelButton : MonoBehaviour {
	public GameObject regular;
	public GameObject lockButton;
	public int index;

	public void Init() {
		regular.SetActive(false);
		lockButton.SetActive(true);
	}

	public void UnLock() {
		regular.SetActive (true);
		lockButton.SetActive(false);
	}

	public void OnClick() {
		if (!regular.activeSelf) {
			return;
		}

		// An index of 0 or below loads nothing; for example, index 3 loads "SB_Level3".
		if (index <= 0){
			return;
		}

		if (index == 1) {
			Actions.PressedButtonAction("spacepuzzle");
		}
		if (index ==11) {
			Actions.PressedButtonAction("spacemania");
		}
        SceneManager.LoadScene("SB_Level" + index);
	}
}
