/*
 * Runs the branch puzzle. DoInit adds a BackpackItemTarget for ActorId.Branch, shown from 10 units
 * away. A click plays the current dialog, assigns quest BA4_MakeNibblePale if it is unassigned,
 * and gives the blueprint if the backpack lacks it. Dropping the item with id CorrectBranch makes
 * every wrong branch and the blueprint discardable by hand, then plays BA4_SchrijfwijzeUseIconHout
 * from the save request's callback. The end of that dialog destroys the target and calls
 * ForceLoaderCheck, while any other dropped item plays a feedback dialog.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Actor = Lornevel.Story.Actor;

public class SBB_Schrijfwijze_GetCorrectBranch : StoryBehaviour
{
	private BackpackItemTarget target;

	#region Init

	protected override void DoInit()
	{
		AddUseIcon();
	}

	#endregion

	protected override void OnClickInRange()
	{
		GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);

		if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA4_MakeNibblePale))
		{
				// A click carries no save request, so one is created and executed on the spot;
				// GiveBluePrintToPlayer does the same.
				var ssr = new StateSaveRequest();
				GameController.Story.QuestMan.AssignQuest(QuestId.BA4_MakeNibblePale, ssr);
				ssr.Execute();
		}

		if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.BluePrint))
		{
			GiveBluePrintToPlayer();
		}
	}

	private void AddUseIcon()
	{
		target = gameObject.AddComponent<BackpackItemTarget>();
		target.showIconDistance = 10f;
		target.Init(Info.UseIconAnchor, ActorId.Branch);
	}

	private void OnItemPicked(ItemPickedParams ipp)
	{
		if (ipp.pickedItem.Id != "CorrectBranch")
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.BA4_SchrijfwijzeFeedbackTak);
		}
		else
		{
			// Select is lazy, so each wrong-branch actor is looked up as the foreach reaches it,
			// and each changed state is added to ipp.ssr rather than saved directly.
			var wrongBranches = InstanceIds.WrongBranches.Select((id) => GameController.Story.ActorMan.GetActorByStateId(id));

			foreach(var branch in wrongBranches)
			{
				branch.State.SetBool("discardbyhandenabled", true);
				ipp.ssr.Add(branch.State, false);
			}

			var bluePrint = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.BluePrint);
			bluePrint.State.SetBool("discardbyhandenabled", true);
			ipp.ssr.Add(bluePrint.State, false);

			// The listener and the follow-up dialog are registered as a callback on ipp.ssr, so
			// they wait on that request instead of running at pick time.
			ipp.ssr.AddCallback((result) =>
			{
				Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
				GameController.Story.DialogMan.StartDialog(DialogNames.BA4_SchrijfwijzeUseIconHout);
			});
		}
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog != DialogNames.BA4_SchrijfwijzeUseIconHout)
		{
			return;
		}

		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		// Destroying the target stops further branch drops; the loader's IsReadyForNextBehaviour
		// tests that this dialog has finished.
		Destroy(target);

		Actor.ForceLoaderCheck();
	}

	private void GiveBluePrintToPlayer()
	{
		var bluePrint = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.BluePrint);
		var ssr = new StateSaveRequest();
		bluePrint.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
		ssr.Execute();
	}
}
