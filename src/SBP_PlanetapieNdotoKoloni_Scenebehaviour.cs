/*
 * Keeps the Ndoto Koloni scene in step with story progress. The bridge stays up until Sara's
 * introduction dialog has finished and is down afterwards, and the pathfinding graph is rescanned
 * whenever it is set. The dreamline visual switches to active once its quest is complete.
 * Collecting either screwdriver actor reports the collectedscrewdriver action.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_PlanetapieNdotoKoloni_Scenebehaviour : MonoBehaviour {
	/// <summary>
	/// Public so other code can use the same action name.
	/// </summary>
	public static readonly string CollectedScrewdriverAction = "collectedscrewdriver";

	private void Awake() {
		Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);

		// 'act1: meet sara' finished		
		bool lowerBridge = GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_SaraIntroduction);

		// Listens for the dialog only while it has not finished.
		if(!lowerBridge)
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

		// Called in both cases so the bridge state is set at load.
		LowerBridge(lowerBridge);

		// 'Act5: Start Dreamline' has finished
		bool dreamlineComplete = GameController.Story.QuestMan.IsCompleted(QuestId.PA5_StartDreamline);
		SetDreamlineVisual(dreamlineComplete);
	}

	private void OnDestroy() {
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnItemCollected(ActorMessageArgs args) {
		if(args.actor.ActorId == ActorId.WrongScrewdriver || 
			args.actor.ActorId == ActorId.ScrewdriverTimeTravelMachine)
			Actions.PressedButtonAction(CollectedScrewdriverAction);
	}

	private void OnDialogFinished(DialogMessageArgs args) {
		if(args.dialog == DialogNames.PA1_SaraIntroduction)
			LowerBridge(true);
	}

	private void OnQuestCompleted(QuestMessageArgs args) {
		if(args.quest.Id == (int)QuestId.PA5_StartDreamline)
			SetDreamlineVisual(true);
	}

	/// <summary>
	/// Deck and front have down and up objects that are switched as pairs, so only one set is
	/// visible.
	/// </summary>
	private void LowerBridge(bool lower) {
		GameObject decorations = GameObject.Find("DECORATIONS");
		decorations.FindChild("BridgeDeckDownState").SetActive(lower);
		decorations.FindChild("bridgeFrontDownState").SetActive(lower);
		decorations.FindChild("BridgeDeckUpState").SetActive(!lower);
		decorations.FindChild("bridgeFrontUpState").SetActive(!lower);

		AstarPath.active.Scan();
	}

	/// <summary>
	/// ACTIVE and NOTACTIVE are set opposite each other.
	/// </summary>
	private void SetDreamlineVisual(bool enabled) {
		GameObject dreamlineStates = GameObject.Find("DreamlineSTATES");
		GameObject active = dreamlineStates.FindChild("ACTIVE");
		active.SetActive(enabled);

		GameObject notActive = dreamlineStates.FindChild("NOTACTIVE");
		notActive.SetActive(!enabled);
	}
}
