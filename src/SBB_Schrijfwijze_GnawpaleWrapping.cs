/*
 * Lets the player hand over the Gnawpale item and receive quest BA4_WrapNibblePale. DoInit adds a
 * use icon for ActorId.Gnawpale only while dialog BA4_SchrijfwijzeKnaagpaal is unfinished;
 * dropping an item named GnawPale plays the current dialog, listens for its end and destroys the
 * target. OnDialogFinished assigns the quest when the Knaagpaal dialog ends and calls
 * ForceLoaderCheck when the UseIconHout dialog ends, removing the listener in both cases; other
 * dialog ends leave it in place.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Schrijfwijze_GnawpaleWrapping : StoryBehaviour
{
	private BackpackItemTarget target;

	#region Init

	protected override void DoInit()
	{
		if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_SchrijfwijzeKnaagpaal))
		{
			target = gameObject.AddComponent<BackpackItemTarget>();
			target.showIconDistance = 10f;
			target.Init(Info.UseIconAnchor, ActorId.Gnawpale);
		}
	}
	#endregion

	private void OnItemPicked(ItemPickedParams pickedParams)
	{
		if (pickedParams.pickedItem.Name != "GnawPale")
		{
			return;
		}

		GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		Destroy(target);
	}

	protected override void OnClickInRange()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

		// A finished current dialog is replayed; otherwise the click plays
		// BA4_SchrijfwijzeUseIconHout instead of the hand-over dialog.
		if (GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog))
		{
			GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
		}
		else
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.BA4_SchrijfwijzeUseIconHout);
		}
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.BA4_SchrijfwijzeKnaagpaal)
		{
			GameController.Story.QuestMan.AssignQuest(QuestId.BA4_WrapNibblePale, args.ssr);
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		}

		if (args.dialog == DialogNames.BA4_SchrijfwijzeUseIconHout)
		{
			Actor.ForceLoaderCheck();
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		}
	}
}
