/*
 * Describes the VA1_GetCrocodileTears quest, which becomes assignable once Morag's mission dialog
 * has finished and points the player to Morag and the Crocodile. On completion the basket, pipette
 * and scale brush are listed as discardable. Each time the mission dialog ends, the crocodile's
 * loader check is forced again.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class GetCrocodileTearsMonitor : QuestMonitor
{
	// Methods for all monitors

	#region All monitors

	public override bool IsCompleted
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_GetCrocodileTears); }
	}

	public override bool IsAssignable
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA1_MoragGeeftMissieTranen); }
	}

	public override ActorId[] Givers
	{
		get {
			return new[]
			{
				ActorId.Morag
			};
		}
	}

	public override ActorId[] Targets
	{
		get
		{
			return new[]
			{
				ActorId.Morag,
				ActorId.Crocodile
			};
		}
	}

	public override ActorId[] DiscardableItemsOnQuestCompleted
	{
		get
		{
			return new[] { ActorId.CrocodileBasket, ActorId.Pipette, ActorId.ScaleBrush };
		}
	}

	public override void StartMonitor()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	#endregion

	#region Dialog ended

	private void OnDialogEnded(DialogMessageArgs args)
	{
		// The listener is never removed here, so this runs every time that dialog ends.
		if (args.dialog != DialogNames.VA1_MoragGeeftMissieTranen)
		{
			return;
		}

		// Just to be sure, also get the crocodile here
		var croc = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Crocodile);

		// A missing crocodile actor is skipped rather than dereferenced.
		if (croc != null)
		{
			croc.ForceLoaderCheck();
		}
	}

	#endregion
}
