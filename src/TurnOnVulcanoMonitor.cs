/*
 * Monitors the volcano quest, which is assignable only after act four and has the same actor as
 * giver and target. Unless the pin-code TV's state already records the switch room as opened, it
 * waits for the pin-code dialog to end. It then drops its listener and forces that actor's loader
 * check.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class TurnOnVulcanoMonitor : QuestMonitor
{
	public override bool IsCompleted
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(TurnOnVulcanoMonitor.AssociatedQuest);
		}
	}

	public override bool IsAssignable
	{
		get
		{
			// Acts 5 and up qualify; reaching act 4 itself is not enough.
			return GameController.Story.CurrentAct > 4;
		}
	}

	public override ActorId[] Givers
	{
		get
		{
			return new ActorId[]
			{
				ActorId.OpperVulkama
			};
		}
	}

	public override ActorId[] Targets
	{
		get
		{
			return new ActorId[]
			{
				ActorId.OpperVulkama
			};
		}
	}

	public override void StartMonitor()
	{
		Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.TvPinCode);
		// Once this flag is set, no listener is added, so the dialog is never awaited again.
		if (!actor.State.GetBool("openedswitchroom"))
		{
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(this.OnDialogFinished));
		}
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(this.OnDialogFinished));
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog != DialogNames.VA5_VulkamaToezichtPincode)
		{
			return;
		}
		// Unsubscribing first makes this a one-time reaction to the first matching dialog.
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(this.OnDialogFinished));
		GameController.Story.ActorMan.FindActorByObjectId(ActorId.TvPinCode).ForceLoaderCheck();
	}

	private static readonly QuestId AssociatedQuest = QuestId.VA5_TurnOnVulcano;
}
