/*
 * Drives the nav icons for the quest to drive away the kobolds: Speurneus as giver, then
 * Schrijfwijze, then the spybond couch for the minigame, then Schrijfwijze again. StartMonitor
 * picks the current step from quest, dialog and minigame state, and the handlers move the icons on
 * as each event arrives. Inactive icons are added to a request to be saved; SetNavTarget only
 * changes the actor's state in memory.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class DriveAwayKoboldsMonitor: QuestMonitor
{
	public DriveAwayKoboldsMonitor()
		: base()
	{
		
	}

	private static readonly QuestId AssociatedQuest = QuestId.BA5_DriveAwayKobolds;

	public override bool IsCompleted
	{
		get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
	}

	/// <summary>
	/// The minigame result is a flag stored in the spybond chair scene state.
	/// </summary>
	private static bool WonMinigame { get { return GameController.Story.SceneStateMan.GetSceneState(GlobalNames.BoomenieSpybondChairSceneName).GetBool("wonminigame"); } }

	public override void StartMonitor()
	{
		Messenger.AddListener<QuestMessageArgs>(	Messages.QuestAssigned, OnQuestAssigned);
		Messenger.AddListener<DialogMessageArgs>(	Messages.DialogEnded,	OnDialogFinished);
		Messenger.AddListener<string>(				Messages.SceneLoaded,	OnSceneLoaded);
		// Listeners are registered before the act check, so icons still update through messages
		// even when no initial state is applied in act 3 or earlier.
		Messenger.AddListener<QuestMessageArgs>(	Messages.QuestCompleted,OnQuestComplete);

		if (GameController.Story.CurrentAct <= 3)
		{
			return;
		}

		// The branches are checked in order: completed, unassigned, mission dialog unfinished,
		// minigame not won, then back to Schrijfwijze once the minigame is won.
		if (GameController.Story.QuestMan.IsCompleted(AssociatedQuest))
		{
			var ssr = new StateSaveRequest();
			SetNavInactive(ActorId.Schrijfwijze, ssr);
			SetNavInactive(ActorId.SpybondCouch, ssr);
			ssr.Execute();
		}
		else if (!GameController.Story.QuestMan.IsAssigned(AssociatedQuest))
		{
			GameController.Story.ActorMan.FindActorByObjectId(ActorId.Speurneus).State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
		}
		else if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA5_SchrijfwijzeGeeftMissieKobolden))
		{
			SetNavTarget(ActorId.Schrijfwijze);
		}
		else if (!WonMinigame)
		{
			SetNavTarget(ActorId.SpybondCouch);
		}
		else
		{
			SetNavTarget(ActorId.Schrijfwijze);
		}
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(	Messages.QuestCompleted,OnQuestComplete);
		Messenger.RemoveListener<QuestMessageArgs>( Messages.QuestAssigned, OnQuestAssigned);
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded,	OnDialogFinished);
		Messenger.RemoveListener<string>(			Messages.SceneLoaded,	OnSceneLoaded);
	}

	private static void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)AssociatedQuest)
		{
			// Assignment hands the icon from Speurneus to Schrijfwijze.
			SetNavInactive(ActorId.Speurneus, args.ssr);
			SetNavTarget(ActorId.Schrijfwijze);
		}
	}

	private static void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog != DialogNames.BA5_SchrijfwijzeGeeftMissieKobolden)
		{
			return;
		}
		// After the mission dialog, the icon moves from Schrijfwijze to the couch.
		SetNavInactive(ActorId.Schrijfwijze, args.ssr);
		SetNavTarget(ActorId.SpybondCouch);
	}

	/// <summary>
	/// On loading the wisdom field scene, a won minigame clears the couch target and saves it
	/// immediately. While the mission dialog is still unfinished, Schrijfwijze is made the target
	/// again.
	/// </summary>
	private static void OnSceneLoaded(string scene)
	{
		if (scene == GlobalNames.BoomenieWisdomFieldSceneName)
		{
			var spybond = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.SpybondCouch);
			if (spybond.State.CurrentQuestStatus == QuestNavInfo.QuestIconType.QuestTarget && WonMinigame)
			{
				spybond.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
				StateSaveRequest.SaveState(spybond.State);
			}
			if (GameController.Story.QuestMan.IsAssigned(AssociatedQuest) && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA5_SchrijfwijzeGeeftMissieKobolden))
			{
				SetNavTarget(ActorId.Schrijfwijze);
			}
		}
	}

	private void OnQuestComplete(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)AssociatedQuest)
		{
			SetNavInactive(ActorId.Schrijfwijze, args.ssr);
			SetNavInactive(ActorId.SpybondCouch, args.ssr);
		}
	}

	/// <summary>
	/// Adds the actor's state to the given request; the caller executes it.
	/// </summary>
	private static void SetNavInactive(ActorId id, StateSaveRequest ssr)
	{
		var actor = GameController.Story.ActorMan.FindActorByObjectId(id);
		actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
		ssr.Add(actor.State);
	}

	private static void SetNavTarget(ActorId id)
	{
		var actor = GameController.Story.ActorMan.FindActorByObjectId(id);
		actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
	}
}
