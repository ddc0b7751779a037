/*
 * Gives quest BA4_BringBackLostBooks. The actor is highlighted while that quest is unassigned, and
 * a click plays its current dialog. The end of that dialog assigns the quest on the dialog's save
 * request and clears the highlight, while ends of other dialogs are ignored and keep the listener.
 */
using Lornevel;
using Lornevel.Story;
using Actor = Lornevel.Story.Actor;

public class SBB_Snorduif_BooksToBib : StoryBehaviour
{
	#region Init

	protected override void DoInit()
	{
		if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA4_BringBackLostBooks))
		{
			Actor.Highlighted = true;
		}
	}
	#endregion

	protected override void OnClickInRange()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog != Actor.CurrentDialog)
		{
			return;
		}

		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

		GameController.Story.QuestMan.AssignQuest(QuestId.BA4_BringBackLostBooks, args.ssr);

		Actor.Highlighted = false;
	}
}
