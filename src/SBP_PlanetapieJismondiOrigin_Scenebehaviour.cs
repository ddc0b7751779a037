/*
 * Opens the jail gate in the Jismondi origin scene once the find-spybond quest is done. It opens
 * at load if the quest is already complete, otherwise when the completion message for that quest
 * arrives. Opening swaps the closed gate object for the open one and rescans the A* graph.
 */
using Lornevel;
using Lornevel.Story;
using Pathfinding;
using UnityEngine;

public class SBP_PlanetapieJismondiOrigin_Scenebehaviour : MonoBehaviour {
	private static readonly string JailGateName = "JailGateStates";
	private static readonly string OpenGateName = "JailGateOpen";
	private static readonly string ClosedGateName = "JailGateClosed";

	private void Awake() {
		bool gateAlreadyOpen = GameController.Story.QuestMan.IsCompleted(QuestId.PA1_FindSpybond);

		if(gateAlreadyOpen)
			OpenGate();
		else {
			Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		}
	}

	private void OnDestroy() {
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnQuestCompleted(QuestMessageArgs args) {
		if(args.quest.Id == (int)QuestId.PA1_FindSpybond) 
			OpenGate();
	}

	public void OpenGate() {
		GameObject gate = GameObject.Find(JailGateName);		
		gate.FindChild(OpenGateName).SetActive(true);
		gate.FindChild(ClosedGateName).SetActive(false);
		// A full rescan rebuilds the navigation graph after the gate objects are swapped.
		AstarPath.active.Scan();
	}
}
