/*
 * Highlights this actor on init and, when clicked, plays one of two dialogs depending on whether
 * timelock BA4_FoamballEgg has passed. Only the actor's current dialog, played after the timelock,
 * leads to the FoamBallEgg actor going into the backpack when that dialog ends, and only if the
 * backpack lacks it. A quest-completed listener, added in Awake and removed in OnDestroy, calls
 * ForceLoaderCheck when quest BA4_OstrichFoamEgg completes.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Actor = Lornevel.Story.Actor;

public class SBB_Ostrich_FoamBall : StoryBehaviour
{
	#region Init

	protected override void DoInit()
	{
		Actor.Highlighted = true;
	}

	#endregion

	#region Event Listeners

	private void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.BA4_OstrichFoamEgg)
		{
			Actor.ForceLoaderCheck();
		}
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	#endregion

	protected override void OnClickInRange()
	{
		// Check Timelockmanager for proper timing
		if (MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.BA4_FoamballEgg))
		{
			// The dialog-ended listener is added only on this branch, so the timelock dialog never
			// grants the egg; the listener removes itself on the first dialog end it receives.
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
			GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
		}
		else
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.BA4_StruisvogelsBruisbaleiTimelock);
		}
		
		// The highlight is cleared on both branches, so a click before the timelock passes also
		// removes it.
		Actor.Highlighted = false;
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

		// The backpack check stops a replayed dialog from adding the egg twice, and the add goes
		// through the dialog's own save request args.ssr.
		if (!GameController.Story.BackPack.ContainsActor(InstanceIds.FoamballEgg))
		{
			var egg = GameController.Story.ActorMan.FindActorByObjectId(ActorId.FoamBallEgg);
			egg.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
		}
	}
}
