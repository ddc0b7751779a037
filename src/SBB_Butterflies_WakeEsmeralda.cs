/*
 * Lets the swarm hand out BA1_WakeEsmeralda. The swarm is highlighted until the quest is assigned,
 * and clicks in range start its dialog until the quest is completed; the dialog's end assigns the
 * quest. While the component is enabled it also listens for quest completion, and for this quest
 * it drops the highlight and enables the one-liners.
 */
using Lornevel.Story;
using Lornevel;

public class SBB_Butterflies_WakeEsmeralda : StoryBehaviour {
	protected override void DoInit () {
		if (!GameController.Story.QuestMan.IsAssigned (QuestId.BA1_WakeEsmeralda)) {
			Actor.Highlighted = true;
		}
	}

	void OnEnable () {
		Messenger.AddListener<QuestMessageArgs> (Messages.QuestCompleted, OnQuestComplete);
	}

	void OnDisable () {
		Messenger.RemoveListener<QuestMessageArgs> (Messages.QuestCompleted, OnQuestComplete);
	}

	void OnQuestComplete (QuestMessageArgs args) {
		// Quest ids arrive as int, so the enum value is cast before comparing.
		if (args.quest.Id == (int)QuestId.BA1_WakeEsmeralda) {
			Actor.Highlighted = false;
			actorOneliners.enabled = true;
		}
	}

	protected override void OnClickInRange () {
		// After completion, clicks do nothing here.
		if (GameController.Story.QuestMan.IsCompleted (QuestId.BA1_WakeEsmeralda)) {
			return;
		}

		Messenger.AddListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogFinished);
		GameController.Story.DialogMan.StartDialog (Actor.CurrentDialog);
	}

	void OnDialogFinished (DialogMessageArgs args) {
		if (args.dialog != Actor.CurrentDialog) {
			return;
		}

		Messenger.RemoveListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogFinished);
		GameController.Story.QuestMan.AssignQuest (QuestId.BA1_WakeEsmeralda, args.ssr);
		Actor.Highlighted = false;
	}
}
