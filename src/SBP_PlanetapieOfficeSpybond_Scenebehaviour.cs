/*
 * Shows the office in frozen time until the first time thermos quest is complete, swapping the
 * FROZEN and ACTIVE roots; the check runs only on load.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_PlanetapieOfficeSpybond_Scenebehaviour : MonoBehaviour {
	private void Awake() {
		bool frozen = !GameController.Story.QuestMan.IsCompleted(QuestId.PA2_DismantleTimeThermosOne);
		SetTimeFrozen(frozen);
	}

	private void SetTimeFrozen(bool frozen) {
		GameObject states = GameObject.Find("STATES");
		states.FindChild("FROZEN").SetActive(frozen);
		states.FindChild("ACTIVE").SetActive(!frozen);
	}
}
