/*
 * Runs Kosmon's one-time intro talk. The first click in range starts the mission dialog. When that
 * dialog ends, the petrol quest is assigned and Kosmon teleports away, and the loader is
 * re-checked afterwards.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_Kosmon_Intro : StoryBehaviour {
	private bool talked;

	protected override void DoInit() {
		Actor.Highlighted = true;
	}

	protected override void OnClickInRange() {
		// The flag blocks a second click from adding a duplicate listener and restarting the
		// dialog.
		if (talked) {
			return;
		}
		talked = true;
		// The listener is registered before the dialog starts so that its end cannot be missed.
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogHasEnded);
		GameController.Story.DialogMan.StartDialog(DialogNames.VA1_KosmonGeeftMissieBrandstof);
	}

	private void OnDialogHasEnded(DialogMessageArgs args) {
		if (args.dialog != DialogNames.VA1_KosmonGeeftMissieBrandstof) {
			return;
		}
		GameController.Story.QuestMan.AssignQuest(QuestId.VA1_CollectPetrol, args.ssr);
		// The listener is removed only after the matching dialog has ended, so any other dialog
		// that ends earlier is ignored.
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogHasEnded);
		Actor.Highlighted = false;
		InitiateTeleport(delegate {
			Actor.ForceLoaderCheck();
		});
	}
}
