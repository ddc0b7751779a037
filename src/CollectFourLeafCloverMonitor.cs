/*
 * Tracks the four-leaf clover quest. It completes one numbered condition per collected clover and
 * marks the Tarcis actor and the lucky cave scene with nav icons. Entering the lucky cave scene
 * sets the completedLuckyCaveMinigame flag, and InitQuestNavs reads that flag. The quest
 * completion handler clears both icons. On start, if the elixir machine already holds enough
 * clovers, all numbered conditions are completed at once.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;


public class CollectFourLeafCloverMonitor : QuestMonitor
{
	public CollectFourLeafCloverMonitor()
		: base()
	{

	}

	private static readonly QuestId AssociatedQuest = QuestId.BA2_CollectFourLeafClover;

	public override bool IsCompleted
	{
		get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
	}

	public override void StartMonitor()
	{
		Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
		Messenger.AddListener<string>(Messages.PreSceneLoad, OnPreSceneLoad);
		Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneFinished);

		InitQuestNavs();

		// This catches up on progress stored on the elixir machine by completing conditions that
		// may not have been completed through item collection.
		if (AreAllCloversInMachine)
		{
			CompleteMissingConditions();
		}
	}

	/// <summary>
	/// Finds the machine item entry whose id is the four-leaf clover and compares its count with
	/// the quest's condition count. For example, with 4 conditions a count of 4 or more returns
	/// true; a count of 3 or no entry returns false.
	/// </summary>
	private bool AreAllCloversInMachine
	{
		get
		{
			Actor elixirMachineActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.ElixirMachine);
			// The machine entry with the four-leaf clover's id holds the clover count; no entry
			// counts as zero clovers.
			var jval = elixirMachineActor.State.GetArrayEnumerable(SBB_ElixirMachine.MachineItemsProperty).FirstOrDefault(val => val.Obj.GetNumber("id") == (int)ActorId.FourLeafClover);
			var amountWanted = GameController.Story.QuestMan.GetQuest(AssociatedQuest).NbConditions;
			return jval != null && jval.Obj.GetNumber("count") >= amountWanted;
		}
	}

	/// <summary>
	/// Conditions are named clover1 to cloverN, 1-based, matching the names OnItemCollected builds.
	/// All completions share one request that is executed once.
	/// </summary>
	private void CompleteMissingConditions()
	{
		var totalConditions = GameController.Story.QuestMan.GetQuest(AssociatedQuest).NbConditions;
		var ssr = new StateSaveRequest();
		for (var i = 0; i < totalConditions; i++)
		{
			GameController.Story.QuestMan.CompleteCondition(AssociatedQuest, "clover" + (i+1), ssr);
		}
		ssr.Execute();
	}

	private void InitQuestNavs()
	{
		// No icons are set in act 1 or earlier, or once the quest is completed.
		if (GameController.Story.CurrentAct <= 1)
		{
			return;
		}

		if (IsCompleted)
		{
			return;
		}

		ActorManager actmgr = GameController.Story.ActorMan;
		DialogManager dialogmgr = GameController.Story.DialogMan;
		SceneStateManager scenemgr = GameController.Story.SceneStateMan;

		Actor tarcis = actmgr.GetActorByStateId(InstanceIds.Tarcis);
		// Tarcis is the quest giver until his clover mission dialog has finished, then the quest
		// target.
		tarcis.State.CurrentQuestStatus = (dialogmgr.IsDialogFinished(DialogNames.BA2_TEnCGeeftMissieKlavertjeVier)) ? QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.QuestGiver;

		SceneState luckyCaveScene = scenemgr.GetSceneState(GlobalNames.BoomenieLuckyCaveSceneName);

		// After the minigame flag is set, the lucky cave takes over as target and Tarcis goes
		// inactive. The HasQuestNavIcon check stops the same icon from being added again on later
		// calls.
		bool wonMinigame = scenemgr.GetSceneState(GlobalNames.BoomenieCuronSceneName).GetBool("completedLuckyCaveMinigame");
		if (!wonMinigame || IsCompleted)
		{
			return;
		}

		tarcis.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
		if (!luckyCaveScene.HasQuestNavIcon(AssociatedQuest))
		{
			luckyCaveScene.AddQuestNavIcon(AssociatedQuest, QuestNavInfo.QuestIconType.QuestTarget, "BoomenieLuckyCave_navpoint0");
		}
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
		Messenger.RemoveListener<string>(Messages.PreSceneLoad, OnPreSceneLoad);
		Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneFinished);
	}

	/// <summary>
	/// This cutscene is one of the points where the nav icons are recomputed.
	/// </summary>
	void OnCutsceneFinished(string cutscene)
	{
		if (cutscene == "cutscene_boomenie_act1")
		{
			InitQuestNavs();
		}
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)AssociatedQuest)
		{
			// Reports the completion, then clears Tarcis's icon and the lucky cave icon. The
			// changes are added to the completion's request so they are saved with it.
			Actions.CompletedQuestAction(args.quest.Name);

			Actor tarcis = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Tarcis);
			tarcis.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
			args.ssr.Add(tarcis.State);

			var sceneMan = GameController.Story.SceneStateMan;
			var luckyCaveScene = sceneMan.GetSceneState(GlobalNames.BoomenieLuckyCaveSceneName);
			if (luckyCaveScene.HasQuestNavIcon(AssociatedQuest))
			{
				luckyCaveScene.RemoveQuestNavIcon(AssociatedQuest, QuestNavInfo.QuestIconType.QuestTarget, "BoomenieLuckyCave_navpoint0");
				args.ssr.Add(luckyCaveScene);
			}
		}
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)AssociatedQuest)
		{
			InitQuestNavs();
		}
	}

	/// <summary>
	/// Entering the lucky cave counts as completing the minigame. The flag is set once and saved
	/// right away, before the scene loads, rather than through a shared request.
	/// </summary>
	void OnPreSceneLoad(string scene)
	{
		if (scene == GlobalNames.BoomenieLuckyCaveSceneName)
		{
			var sceneMan = GameController.Story.SceneStateMan;
			var cuurn = sceneMan.GetSceneState(GlobalNames.BoomenieCuronSceneName);
			if (!cuurn.GetBool("completedLuckyCaveMinigame"))
			{
				cuurn.SetBool("completedLuckyCaveMinigame", true);
				StateSaveRequest.SaveState(cuurn);
			}
		}
	}

	void OnSceneLoaded(string scene)
	{
		if (scene == GlobalNames.BoomenieLuckyCaveSceneName)
		{
			// The minigame dialog is started only if it has not finished, so it plays once per
			// save.
			if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_TEnCIndienMinigameCompleted))
			{
				GameController.Story.DialogMan.StartDialog(DialogNames.BA2_TEnCIndienMinigameCompleted);
			}
		}
	}

	void OnItemCollected(ActorMessageArgs args)
	{
		if (args.actor.ActorId == ActorId.FourLeafClover)
		{
			// The next condition name comes from how many are already completed: with 2 done, this
			// clover completes "clover3". The request comes from the collect message.
			Actions.PressedButtonAction("CollectedClover");

			int numCompleted = GameController.Story.QuestMan.NrCompletedConditions(AssociatedQuest);
			GameController.Story.QuestMan.CompleteCondition(AssociatedQuest, string.Format("clover{0}", numCompleted + 1), args.ssr);
		}
	}
}
