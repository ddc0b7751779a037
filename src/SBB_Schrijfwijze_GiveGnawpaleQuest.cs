/*
 * Gives quest BA4_MakeNibblePale. The actor is highlighted on init, and a click plays its current
 * dialog and listens for that dialog's end. The end assigns the quest on the dialog's save
 * request, adds the blueprint if the backpack lacks it, and clears the highlight.
 */
using Lornevel;
using Lornevel.Story;
using Actor = Lornevel.Story.Actor;

public class SBB_Schrijfwijze_GiveGnawpaleQuest : StoryBehaviour
{
	#region Init

	protected override void DoInit()
	{
		Actor.Highlighted = true;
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

		GameController.Story.QuestMan.AssignQuest(QuestId.BA4_MakeNibblePale, args.ssr);

		if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.BluePrint))
		{
			var blueprint = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.BluePrint);
			blueprint.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);

			// ForceLoaderCheck runs only when the blueprint was missing, and it is called
			// directly, not through an args.ssr callback.
			Actor.ForceLoaderCheck();
		}

		Actor.Highlighted = false;
	}
}
