/*
 * Tracks the clean-the-waterfall quest. It sets the quest icons on the ostrich and hamster actors
 * and completes the quest's single CleanedWaterfall condition. StartMonitor registers for
 * backpack, quest and dialog messages and applies the current state once. Later messages make the
 * handlers rerun InitQuestNavs. State changes go into a StateSaveRequest, which is either created
 * locally and executed, or taken from the message so it is saved with that event.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class CleanWaterfallMonitor : QuestMonitor
{
	public CleanWaterfallMonitor()
		: base()
	{

	}

 	/// <summary>
 	/// Together with baggedbananas this sets the completion threshold: 26 + 21 = 47, so a
 	/// disposedGarbage count of 47 completes the condition and 46 does not.
 	/// </summary>
 	private int amountOfItemsToCollect = 26;
 	private int baggedbananas = 21;

	/// <summary>
	/// Holding any one of these four garbage actors is enough for CheckBackpack to mark the
	/// waterfall as cleaned.
	/// </summary>
	private static readonly List<ActorId> garbageActorIds = new List<ActorId> {
		ActorId.GarbageCan, ActorId.GarbageHotdog,
		ActorId.GarbageShoe, ActorId.GarbageTetra
	};
	private static readonly QuestId AssociatedQuest = QuestId.BA4_CleanWaterfall;
	
	public override bool IsCompleted
	{
		get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
	}

	/// <summary>
	/// Listeners are registered before the initial check so later changes are picked up. The single
	/// request collects the icon and condition changes and is executed once at the end.
	/// </summary>
	public override void StartMonitor()
	{
		Messenger.AddListener(Messages.BackPackChanged, OnBackPackChanged);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

		var ssr = new StateSaveRequest();
		InitQuestNavs(ssr);

		// The backpack check runs only when the quest is already assigned, so garbage picked up
		// earlier does not complete an unassigned quest here.
		if (GameController.Story.QuestMan.IsAssigned(AssociatedQuest))
		{
			CheckBackpack(ssr);
		}
		ssr.Execute();
	}

	/// <summary>
	/// The loop stops at the first garbage actor found in the backpack, so finding two or more
	/// still completes the condition only once per call.
	/// </summary>
	private void CheckBackpack(StateSaveRequest ssr)
	{
		var found = false;
		for (int i = 0; !found && i < garbageActorIds.Count; i++)
		{
			if (GameController.Story.BackPack.ContainsActorByObjectId(garbageActorIds[i]))
			{
				found = true;
			}
		}
		if (found)
		{
			GameController.Story.QuestMan.CompleteCondition(AssociatedQuest, QuestConditions.BA4_CleanWaterfall.CleanedWaterfall, ssr);
		}
	}

	/// <summary>
	/// Nothing changes until BA3_HelpNightmareHorses is completed. Once this quest is done, both
	/// icons go inactive and are added to the request. Otherwise the icons are set from quest and
	/// dialog progress, and on that path they are not added to the request.
	/// </summary>
	private void InitQuestNavs(StateSaveRequest ssr)
	{
		if (!GameController.Story.QuestMan.IsCompleted(QuestId.BA3_HelpNightmareHorses))
		{
			return;
		}

		var strut = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Ostrich);
		var haphamt = GameController.Story.ActorMan.FindActorByObjectId(ActorId.HapHamster);

		if (IsCompleted)
		{
			strut.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
			ssr.Add (strut.State);

			haphamt.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
			ssr.Add (haphamt.State);

			return;
		}

		// The ostrich gets an icon only after BA4_RepairWaterfall is done. It shows as quest giver
		// until its mission dialog has finished, then as quest target.
		if (GameController.Story.QuestMan.IsCompleted(QuestId.BA4_RepairWaterfall))
		{
			strut.State.CurrentQuestStatus = 
				GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_StruisvogelGeeftMissieBrood) ? QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.QuestGiver;
		}
		else
		{
			strut.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
		}

		// The hamster is a target only in the window after the ostrich's mission dialog and before
		// the hamster ingredient dialog. It also needs the use-icon dialog unfinished and no
		// Raisin in the backpack; any other combination leaves it inactive.
		if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_StruisvogelGeeftMissieBrood) &&
			!GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_HapHamsterIngredient))
		{
			haphamt.State.CurrentQuestStatus = 	!GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_StruisvogelsUseIconBribraBrood) &&
				!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Raisin) ?
				QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.Inactive;
		}
		else
		{
			haphamt.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
		}
	}

	/// <summary>
	/// Unregisters the same three handlers StartMonitor added, with matching message argument
	/// types, so the messenger stops calling into this monitor.
	/// </summary>
	void OnDestroy()
	{
		Messenger.RemoveListener(Messages.BackPackChanged, OnBackPackChanged);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	/// <summary>
	/// Only the two dialogs that InitQuestNavs reads can change the icons. The dialog's own request
	/// is passed in so the icon changes are saved with the dialog's end.
	/// </summary>
	void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.BA4_StruisvogelGeeftMissieBrood ||
			args.dialog == DialogNames.BA4_HapHamsterIngredient)
		{
			InitQuestNavs(args.ssr);
		}
	}

    private void OnQuestCompleted(QuestMessageArgs args)
    {
		// Icons are recomputed when this quest or the quest with id 80 completes, using the
		// completion's request.
		if (args.quest.Id == 80 || args.quest.Id == (int)AssociatedQuest)
        {
			InitQuestNavs(args.ssr);
		}
    }
	
    /// <summary>
    /// The backpack message carries no arguments, so a new request is created here and executed
    /// after both the icon update and the garbage count check.
    /// </summary>
    private void OnBackPackChanged()
    {
        StateSaveRequest ssr = new StateSaveRequest();
		InitQuestNavs(ssr);
        var cleanWaterfallScene = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.BoomenieCuronSceneName);
        var disposed = cleanWaterfallScene.GetNumber("disposedGarbage");
        if (disposed >= (amountOfItemsToCollect + baggedbananas))
        {
			GameController.Story.QuestMan.CompleteCondition(AssociatedQuest, QuestConditions.BA4_CleanWaterfall.CleanedWaterfall, ssr);
        }
        ssr.Execute();
    }
}
