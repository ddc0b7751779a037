/*
 * Handles an item used on the waiting sea lion. It first marks the actor busy, then picks a dialog
 * by the number of anemones in the backpack and waits for that dialog to end. When it ends, the
 * behaviour either finishes the item handling or clears busy.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;

public class SBA_SeaLion_WaitingForAnemones : DefaultStoryBehaviour
{
	private const int nbNeededAnemones = 10;

	private void OnItemPicked(ItemPickedParams pickedParams)
	{
		SetBusy(true);
		// With 7 anemones, 7 < 10, so the feedback dialog plays and the sea lion keeps waiting; 10
		// or more plays the use-icon dialog.
		if (GameController.Story.BackPack.GetActorsWithObjectId(ActorId.Anemone).Count() < nbNeededAnemones)
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.AA1_SeaLionFeedbackRemoveAnemones);
		}
		else
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.AA1_SeaLionUseIconRemoveAnemones);
		}
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnAnemoneDialogFinished);
	}

	private void OnAnemoneDialogFinished(DialogMessageArgs args)
	{
		// Each matching branch unsubscribes, so other dialogs ending leave the handler in place
		// until one of these two ends.
		if (args.dialog == DialogNames.AA1_SeaLionUseIconRemoveAnemones)
		{
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnAnemoneDialogFinished);
			PostItemPicked(args.ssr);
		}
		if (args.dialog == DialogNames.AA1_SeaLionFeedbackRemoveAnemones)
		{
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnAnemoneDialogFinished);
			SetBusy(false);
		}
	}
}
