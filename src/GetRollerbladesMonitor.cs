using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class GetRollerbladesMonitor : QuestMonitor
{
	public static readonly QuestId AssociatedQuest = QuestId.VA4_GetRollerblades;

	// Methods for all monitors

	#region All monitors

	public override bool IsCompleted { get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); } }

	public override bool IsAssignable
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA4_GetFireproofSuit); }
	}

	public override ActorId[] Givers
	{
		get
		{
			return new[]
			{
				ActorId.VulkamaRollerblades
			};
		}
	}

	public override ActorId[] Targets
	{
		get
		{
			var result = new List<ActorId>
			{
				ActorId.VulkamaRollerblades // zou eigenlijk het postduifhok moeten zijn maar das niet zo makkelijk te herkennen
			};

			// if kosmon is needed go to kosmon
			if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA4_KosmonPostduif))
			{
				result.Add(ActorId.Kosmon);
			}
			// else if not all pigeon missions have been completed go to pigeon coach
			else if(!GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA4_PostduifMinigameWon))
			{
				result.Add(ActorId.Norman);
			}

			return result.ToArray();
		}
	}

	public override ActorId[] DiscardableItemsOnQuestCompleted
	{
		get
		{
			return new[]
			{
				ActorId.OrderRollerblades
			};
		}
	}

	private bool IsTimelockPassed { get { return MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.VA4_OrderRollerblades); } }

	private bool CompletedAllNeededMissions
	{
		get
		{
			// All four quests must be completed before the rollerblade timelock starts.
			return GameController.Story.QuestMan.IsCompleted(new[]
			{
				QuestId.VA4_GetPatent,
				QuestId.VA4_HelpAlfieWand,
				QuestId.VA4_MakeFireIcecream,
				QuestId.VA4_DistributeSugarBeans
			});
		}
	}

	public override void StartMonitor()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
		// Checked at start as well, so a save that already meets the requirements still activates
		// the timelock.
		CheckTimelock();
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
	}

	#endregion

	#region Act conclusion

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		CheckTimelock();
	}

	void OnSceneLoaded(string scene)
	{
		//make sure the dialog happens on the right scene
		if(scene == GlobalNames.VernieVolcano)
		{
			// The volcanologist action fires only once, on the first load of the volcano scene.
			Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);

			Actions.PressedButtonAction("Volcanologist");
		}
	}
	#endregion

	#region Rollerblade dialog

	private void OnDialogEnded(DialogMessageArgs args)
	{
		// Called on every dialog end, not only for the dialogs handled below.
		CheckTimelock();

		if (args.dialog == DialogNames.VA4_KosmonPostduif)
		{
			GameController.Story.ActorMan.FindActorByObjectId(ActorId.Norman).ForceLoaderCheck();
		}	
		else if(args.dialog == DialogNames.VA4_VulkamaRollerbladesGatekeeper && IsTimelockPassed && CompletedAllNeededMissions)
		{
			EndAct();
		}
	}

	private void CheckTimelock()
	{
		// if all 4 needed quests are done then a timelock should be placed 
		if (CompletedAllNeededMissions && !IsTimelockPassed)
		{
			MonoSingleton<TimelockManager>.Instance.ActivateTimelock(TimeLockId.VA4_OrderRollerblades);
		}

	}

	#endregion

	#region End of act and cutscene
	private void EndAct()
	{
		Actions.PressedButtonAction("RollerBladesArrived");

		var request = new StateSaveRequest();

		// end act 4
		GameController.Story.SetActFinished(GameController.Story.CurrentAct, request);

		// start leave cutscene which spans both acts 4 and 5
		UIController.StartCutscene(GlobalNames.VernieAct4CutsceneName, GlobalNames.VernieVolcano, "gamestarter", true);
		
		var actorMan = GameController.Story.ActorMan;
		
		// needs to be done after leave cutscene because it takes game back to campfire position!
		GameController.Story.QuestMan.CompleteCondition(AssociatedQuest, QuestConditions.VA4_GetRollerblades.Rollerblade, request);
		// The rollerblade actor is updated in the callback, so this happens only after the saved
		// state is applied.
		request.Execute(result =>
		{
			var actor = actorMan.FindActorByObjectId(ActorId.VulkamaRollerblades);
			actor.Highlighted = false;
			actor.ForceLoaderCheck();
		});
	}
	#endregion
}
