/*
 * Completes the TalkedToEveryone condition of quest BA3_FindOutSecretLornevelTree through the
 * actor's current dialog. The actor is highlighted while the quest is incomplete, and a click
 * plays the dialog. An end at node 20 or later records the condition on the dialog's save request.
 */
using Lornevel;
using Lornevel.Story;
using Actor = Lornevel.Story.Actor;

public class SBB_Schrijfwijze_SecretLornevelTree : StoryBehaviour
{
	#region Init

	protected override void DoInit()
	{
		if (!GameController.Story.QuestMan.IsCompleted(QuestId.BA3_FindOutSecretLornevelTree))
		{
			Actor.Highlighted = true;
		}
	}

	#endregion Init

	protected override void OnClickInRange()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		// Either test failing skips: only this actor's dialog ending at node 20 or later passes.
		if (args.dialog != Actor.CurrentDialog || args.node < 20)
		{
			return;
		}

		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		GameController.Story.QuestMan.CompleteCondition(QuestId.BA3_FindOutSecretLornevelTree, QuestConditions.BA3_FindOutSecretLornevelTree.TalkedToEveryone,
			args.ssr);

		// ForceLoaderCheck is queued on args.ssr together with the condition change rather than
		// called at once.
		args.ssr.AddCallback((result) => Actor.ForceLoaderCheck());
	}
}
