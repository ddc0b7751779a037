/*
 * Sets the broken jail gate in the Metsa origin scene. The closed child is shown once the
 * say-goodbye quest is assigned, otherwise the open one, and the pathfinding graph is rescanned.
 * After the load screen closes and story state has loaded, the same quest check fires the
 * visitedmorten action.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_PlanetapieMetsaOrigin_Scenebehaviour : MonoBehaviour {
	private static readonly string jailGateName = "JailGateBroken";
	private static readonly string jailGateBrokenOpen = "JailGateBrokenOpen";
	private static readonly string jailGateBrokenClosed = "JailGateBrokenClosed";

	private IEnumerator Start() {
		// Waits for both conditions so the action runs only once the scene is visible and quest
		// data is ready.
		while(MonoSingleton<UIController>.Instance.IsLoadscreenActive)
			yield return null;

		while(!GameController.Story.IsStoryStateLoaded) 
			yield return null;

		bool hasAssignedSayGoodBye = GameController.Story.QuestMan.IsAssigned(QuestId.PA5_SayGoodbye);

		if(hasAssignedSayGoodBye)
			Actions.PressedButtonAction("visitedmorten");
	}
	private void Awake() {
		bool hasAssignedSayGoodBye = GameController.Story.QuestMan.IsAssigned(QuestId.PA5_SayGoodbye);
		
		GameObject jailGateBroken = GameObject.Find(jailGateName);

		// Only the two named children are touched; any other child keeps its state.
		foreach(Transform child in jailGateBroken.transform) {
			if(child.name == jailGateBrokenOpen) {
				child.gameObject.SetActive(!hasAssignedSayGoodBye);
			}

			if(child.name == jailGateBrokenClosed) {
				child.gameObject.SetActive(hasAssignedSayGoodBye);
			}
		}
		AstarPath.active.Scan();
	}
}
