/*
 * Registers as a scene loadable and waits for story state to load. It then opens the Questie
 * corridor door if the QA1_KosmonHerinneringDraakjeEnMotorondelen dialog has finished, and may
 * broadcast a Kosmon oneliner. Each dialog end rechecks the door, and once it is open, isOpen
 * stops further work. finished is set after both checks, which reports the loadable as loaded.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using Pathfinding;
using UnityEngine;

public class SBQ_Corridor_OpenQuestie : MonoBehaviour, ISceneLoadable {

	private static readonly string SpeakerOnelinerDragonBabyPrefix = "speakeroneliner_Kosmon_QA3_";
	private static readonly int NbBroadcastOneliners = 5;

	private bool isOpen;
	private bool finished;

	public bool IsLoadableLoaded { get { return finished; }}

	public bool UnregisterWhenFinished {get { return true;}}

	private IEnumerator Start() {
		MonoSingleton<GameController>.Instance.RegisterLoadable(this);

		while(!GameController.Story.IsStoryStateLoaded) 
			yield return null;

		CheckOpenQuestie();
		CheckDragonBabyBroadCast();
		finished = true;
	}

	public void OnEnable() {
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	public void OnDisable() {
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	private void OnDialogFinished(DialogMessageArgs args) {
		CheckOpenQuestie();
	}

	private void CheckOpenQuestie() {
		// Skips the work if the door is already open or the dialog has not finished yet.
		if(isOpen || !GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA1_KosmonHerinneringDraakjeEnMotorondelen))
			return;

		isOpen = true;
		GameObject cor3Questie = GameObject.Find(CorridorDoorNames.QuestieDoorName);
		// Swaps the inactive door for the active one and updates the graph so pathfinding matches
		// the open door.
		cor3Questie.transform.Find (CorridorDoorNames.NonActiveName).gameObject.SetActive (false);
		cor3Questie.transform.Find (CorridorDoorNames.ActiveName).gameObject.SetActive (true);
		cor3Questie.GetComponent<GraphUpdateScene> ().Apply ();
	}

	private void CheckDragonBabyBroadCast() {
		// Broadcasts only from act 3 on and while the dragon has not been bought.
		if(GameController.Story.CurrentAct <= 2 || GameController.Story.QuestMan.IsCompleted(QuestId.QA3_BuyDragon))
			return;

		// Random.Range with int bounds excludes the upper bound, so the suffix is 0 to 4, e.g.
		// speakeroneliner_Kosmon_QA3_3.
		string speaker = SpeakerOnelinerDragonBabyPrefix + Random.Range(0, NbBroadcastOneliners);
		GameController.Story.BroadcastMan.BroadcastStoryClip(speaker);
	}
}
