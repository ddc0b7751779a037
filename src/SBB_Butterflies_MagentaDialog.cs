/*
 * Highlights the butterfly swarm until BA1_GetMagentaMushroom is assigned. Each click in range
 * subscribes to DialogEnded and starts the swarm's current dialog. When that dialog ends, the
 * quest is assigned, the listener is removed and the highlight is cleared.
 */
using Lornevel.Story;
using Lornevel;

public class SBB_Butterflies_MagentaDialog : StoryBehaviour {
	protected override void DoInit () {
		if (!GameController.Story.QuestMan.IsAssigned (QuestId.BA1_GetMagentaMushroom)) {
			Actor.Highlighted = true;
		}
	}

	protected override void OnClickInRange () {
		Messenger.AddListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogFinished);
		GameController.Story.DialogMan.StartDialog (Actor.CurrentDialog);
	}

	void OnDialogFinished (DialogMessageArgs args) {
		// The end of any other dialog is ignored, and the handler stays subscribed.
		if (args.dialog != Actor.CurrentDialog) {
			return;
		}

		Messenger.RemoveListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogFinished);
		GameController.Story.QuestMan.AssignQuest (QuestId.BA1_GetMagentaMushroom, args.ssr);
		Actor.Highlighted = false;
	}
}
