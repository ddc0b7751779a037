/*
 * Handles the lost-books delivery. The actor is highlighted while quest BA4_BringBackLostBooks is
 * assigned, and a click plays its current dialog. The end of that dialog completes the
 * DeliveredLostBooks condition on the dialog's save request. Clearing the highlight and calling
 * ForceLoaderCheck both wait in that request's callback.
 */
using Lornevel;
using Lornevel.Story;
using Actor = Lornevel.Story.Actor;

public class SBB_Snorduif_BooksDelivered : StoryBehaviour
{
	#region Init

	protected override void DoInit()
	{
		if (GameController.Story.QuestMan.IsAssigned(QuestId.BA4_BringBackLostBooks))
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

		GameController.Story.QuestMan.CompleteCondition(QuestId.BA4_BringBackLostBooks, QuestConditions.BA4_BringBackLostBooks.DeliveredLostBooks, args.ssr);
		args.ssr.AddCallback((r) =>
		{
			Actor.Highlighted = false;
			Actor.ForceLoaderCheck();
		});
	}
}
