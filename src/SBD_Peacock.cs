/*
 * Keeps the peacock actor's oneliner group at 0 until DA3_PaintPeacock is completed and at 1
 * after, enabling its oneliners on init.
 */
using UnityEngine;

using Lornevel;
using Lornevel.Story;


public class SBD_Peacock : StoryBehaviour {
	protected override void DoInit() {
		Actor.State.OnelinerGroup = GameController.Story.QuestMan.IsCompleted(QuestId.DA3_PaintPeacock) ? 1 : 0;
		actorOneliners.enabled = true;
	}

	private void OnEnable() {
		// Only listens while the quest is still open.
		if(!GameController.Story.QuestMan.IsCompleted(QuestId.DA3_PaintPeacock)) {
			Lornevel.Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		}
	}

	private void OnDisable() {
		// Skips cleanup when the game controller no longer exists.
		if(MonoSingleton<GameController>.Instance != null) {
			if(!GameController.Story.QuestMan.IsCompleted(QuestId.DA3_PaintPeacock)) {
				Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
			}
		}
	}

	private void OnQuestCompleted(QuestMessageArgs args) {
		if(args.quest.Id == (int)QuestId.DA3_PaintPeacock) {
			// Unsubscribes itself once the quest completes, so later completions are not handled.
			Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
			Actor.State.OnelinerGroup = 1;
		}
	}
}
