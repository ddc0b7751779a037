/*
 * Describes the VA5_FixLeverVulcano quest, which opens after VA5_FixLeak is completed; ZenFrog is
 * added to its targets while Sibold's tips dialog is finished and the frog meditation dialog is
 * not. It listens for ended dialogs until Sibold's zenkikker icon dialog ends, then forces
 * ZenFrog's loader check once.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class FixLeverVulcanoMonitor : QuestMonitor
{
	private static readonly QuestId AssociatedQuest = QuestId.VA5_FixLeverVulcano;

	// Methods for all monitors

	#region All monitors

	public override bool IsCompleted { get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); } }

	public override bool IsAssignable
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA5_FixLeak); }
	}

	public override ActorId[] Givers
	{
		get
		{
			return new[]
			{
				ActorId.OpperVulkama
			};
		}
	}

	public override ActorId[] Targets
	{
		get
		{
			// Targets is rebuilt on every read, so it follows dialog progress without keeping any
			// state.
			var result = new List<ActorId>
			{
				ActorId.OpperVulkama,
				ActorId.Sibold,
			};

			// if (Sibold had tips about the zenkikker AND zenfrog is still available)
			if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA5_SiboldHerstelHendel)
				&& !GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA5_FrogMeditation))
			{
				result.Add(ActorId.ZenFrog);
			}

			return result.ToArray();
		}
	}

	public override void StartMonitor()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	/// <summary>
	/// Drops the subscription if the object is destroyed before the icon dialog has ended.
	/// </summary>
	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	#endregion

	#region Sibold's natuurbeschermings dialog

	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog != DialogNames.VA5_SiboldUseIconZenkikker)
		{
			return;
		}

		// The listener removes itself, so the loader check runs at most once per StartMonitor
		// call.
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

		// Zenfrog has no associated quest but must still be placed on the new autumn ground scene
		GameController.Story.ActorMan.FindActorByObjectId(ActorId.ZenFrog).ForceLoaderCheck();
	}

	#endregion
}
