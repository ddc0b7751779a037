/*
 * Lets the player build the scanner by using three backpack items on it, one per quest condition,
 * and keeps the visible parts in step with the quest. DoInit adds a backpack-item target and
 * listens for the quest's completion. A pick that leaves work to do completes its condition at
 * once. The pick that finishes the quest first plays a dialog and completes the condition when
 * that dialog ends. Each completion removes the item and refreshes the parts. While the quest
 * stays unfinished, it re-creates the target once the save request runs.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_CrosswiseScanner_GettingBuild : StoryBehaviour {

	/// <summary>
	/// Destroyed as soon as an item is picked, so no second item is taken while one is being
	/// handled.
	/// </summary>
	private BackpackItemTarget target;

	private CrosswiseScannerBehaviour _crosswiseScannerBehaviour;
	/// <summary>
	/// Keeps the picked item between the pick and the end of the dialog that follows the last part.
	/// </summary>
	private Actor _givenItem;

	protected override void DoInit () {
		CreateTarget ();
		Messenger.AddListener<QuestMessageArgs> (Messages.QuestCompleted, OnQuestCompleted);
		_crosswiseScannerBehaviour = GetComponent<CrosswiseScannerBehaviour>();
		RefreshParts();
	}

	/// <summary>
	/// Each part is shown exactly when its condition is done, so calling this on init or after any
	/// completion gives the same picture; the wasilango stays hidden in this stage.
	/// </summary>
	private void RefreshParts() {
		var quest = GameController.Story.QuestMan.GetQuest(QuestId.PA2_BuildCrosswiseScanner);
		_crosswiseScannerBehaviour.ShowLockableBox(quest.HasCompletedCondition(QuestConditions.PA2_BuildCrosswiseScanner.Lockablebox));
		_crosswiseScannerBehaviour.ShowMicroscopeLens(quest.HasCompletedCondition(QuestConditions.PA2_BuildCrosswiseScanner.Microscopelens));
		_crosswiseScannerBehaviour.ShowScanner(quest.HasCompletedCondition(QuestConditions.PA2_BuildCrosswiseScanner.Scanner));
		_crosswiseScannerBehaviour.ShowWasilango(false);
	}

	private void OnDestroy() {
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	private void CreateTarget() {
		target = gameObject.AddComponent<BackpackItemTarget>();
		target.Init(Info.UseIconAnchor, new ActorId[] { ActorId.LockableBox, ActorId.Scanner, ActorId.MicroscopeLens});
	}

	private void OnItemPicked(ItemPickedParams ipp) {
		Destroy(target);
		_givenItem = ipp.pickedItem;
		// With at most one condition open, for example two of three parts already given, this pick
		// finishes the quest, so the dialog runs before the condition is completed.
		if (GameController.Story.QuestMan.NrUnfinishedConditions(QuestId.PA2_BuildCrosswiseScanner) <= 1) {
			// only after completing this condition the quest will be completed, start with dialog
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
			GameController.Story.DialogMan.StartDialog(DialogNames.PA2_LyciaUseIconCrosswiseScanner);
		} else {
			// item is placed in backpack, we need to remove it
			GiveItem(_givenItem, ipp.ssr);
		}
	}

	private void OnDialogFinished(DialogMessageArgs args) {
		if (args.dialog == DialogNames.PA2_LyciaUseIconCrosswiseScanner) {
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
			GiveItem(_givenItem, args.ssr);
		}
	}

	private void GiveItem(Actor item, StateSaveRequest ssr) {
		string conditionToComplete = string.Empty;
		switch (item.ActorId) {
			case ActorId.LockableBox:
				conditionToComplete = QuestConditions.PA2_BuildCrosswiseScanner.Lockablebox;
				break;
			case ActorId.Scanner:
				conditionToComplete = QuestConditions.PA2_BuildCrosswiseScanner.Scanner;
				break;
			case ActorId.MicroscopeLens:
				conditionToComplete = QuestConditions.PA2_BuildCrosswiseScanner.Microscopelens;
				break;
		}
		GameController.Story.QuestMan.CompleteCondition(QuestId.PA2_BuildCrosswiseScanner, conditionToComplete, ssr);
		GameController.Story.BackPack.Remove(item.Id, ssr);
		RefreshParts();
		if (!GameController.Story.QuestMan.IsCompleted(QuestId.PA2_BuildCrosswiseScanner)) {
			ssr.AddCallback((request) => {
				CreateTarget();
			});
		}
	}

	private void OnQuestCompleted(QuestMessageArgs args) {
		if (args.quest.Id == (int)QuestId.PA2_BuildCrosswiseScanner) {
			// the loader condition for the next behaviour is a quest completed in next scene, but we only want to check when game resumes.
			this.Actor.ForceLoaderCheck();
		}
	}
}
