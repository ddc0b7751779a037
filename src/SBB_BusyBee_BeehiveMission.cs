/*
 * Lets the busy bee hand out the beehive repair quest. The bee stays highlighted until
 * BA1_RepairBeehive is assigned, and any click in range starts its dialog. Only while the quest is
 * unassigned does a click subscribe OnDialogFinished, which assigns the quest, starts the
 * GigaBalloons timelock and drops the highlight.
 */
using Lornevel.Story;
using Lornevel;

public class SBB_BusyBee_BeehiveMission : StoryBehaviour {
	protected override void DoInit () {
		if (!GameController.Story.QuestMan.IsAssigned (QuestId.BA1_RepairBeehive)) {
			Actor.Highlighted = true;
		}
	}

	protected override void OnClickInRange () {
		if (!GameController.Story.QuestMan.IsAssigned (QuestId.BA1_RepairBeehive)) {
			Messenger.AddListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogFinished);
		}
		GameController.Story.DialogMan.StartDialog (Actor.CurrentDialog);
	}

	void OnDialogFinished (DialogMessageArgs args) {
		// The end of any other dialog is ignored, and the handler stays subscribed.
		if (args.dialog != Actor.CurrentDialog) {
			return;
		}

		Messenger.RemoveListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogFinished);
		GameController.Story.QuestMan.AssignQuest (QuestId.BA1_RepairBeehive, args.ssr);
        TimelockManager.Instance.ActivateTimelock(TimeLockId.BA1_GigaBalloons);
        Actor.Highlighted = false;
	}
}
