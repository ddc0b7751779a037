/*
 * Ends act 2 and completes the zeppelin travel quest. When the QA2_HeronCutsceneAct2 dialog has
 * finished and the story is not past act 2, CheckAct2Finished marks act 2 finished, saves, and
 * starts the act 2 cutscene; the end of that cutscene completes the travel condition. The check
 * runs at StartMonitor and again when that dialog ends, and a timelock listener reloads the Heron
 * once its timelock passes.
 */
using Lornevel;
using Lornevel.Story;

public class TravelWithZeppelinMonitor : QuestMonitor
{
	public static readonly QuestId AssociatedQuest = QuestId.QA2_TravelWithZeppelin;

	private bool IsTimelockPassed => Lornevel.MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.QA2_Heron);

	public override bool IsCompleted => GameController.Story.QuestMan.IsCompleted(AssociatedQuest);

	public override bool IsAssignable => GameController.Story.CurrentAct > 1;

	public override ActorId[] Givers => new ActorId[] { ActorId.Heron };

	public override ActorId[] Targets
	{
		get
		{
			System.Collections.Generic.List<ActorId> result = new System.Collections.Generic.List<ActorId>();
			
			if (GameController.Story.QuestMan.IsCompleted(QuestId.QA2_HelpHeron))
			{
				result.Add(ActorId.Heron);
			}

			// Speurneus is a target only after the heron motor part dialog has finished and before
			// QA2_SpeurneusRozeMist has finished.
			if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_HeronMotorPart) 
			    && GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_SpeurneusRozeMist) == false)
			{
				result.Add(ActorId.Speurneus);
			}
			
			return result.ToArray();
		}
	}

	public override void StartMonitor()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded , OnDialogFinished);
		Messenger.AddListener<string>(Messages.CutsceneEnded , OnCutsceneFinished);
		CheckAct2Finished();

		// The timelock listener is only added while the Heron lock has not passed, so an already
		// passed lock triggers no reload here.
		if (!IsTimelockPassed)
		{
			Messenger.AddListener(Messages.UnlockedTimelocksUpdated , OnTimelocksUpdated);
		}
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded , OnDialogFinished);
		Messenger.RemoveListener<string>(Messages.CutsceneEnded , OnCutsceneFinished);
		Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated , OnTimelocksUpdated);
	}
	
	private void OnCutsceneFinished(string cutscene)
	{
		if (cutscene == GlobalNames.QuestieAct2CutsceneName)
		{
			StateSaveRequest ssr = new StateSaveRequest();

			GameController.Story.QuestMan.CompleteCondition(AssociatedQuest , QuestConditions.QA2_TravelWithZeppelin.TravelledWithZeppelin , ssr);
			ssr.Execute();
		}
	}
	
	/// <summary>
	/// All quest dialogs completed?
	/// Switch to the next act
	/// </summary>
	private void CheckAct2Finished()
	{
		if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_HeronCutsceneAct2) == false)
		{
			return;
		}

		// Once the story is past act 2, the act is not finished again and the cutscene is not
		// restarted.
		if (GameController.Story.CurrentAct > 2)
		{
			return;
		}

		StateSaveRequest ssr = new StateSaveRequest();

		GameController.Story.SetActFinished(2 , ssr);
		ssr.Execute();
		
		// The cutscene starts only after the act change is saved; its end message arrives in
		// OnCutsceneFinished.
		UIController.StartCutscene(GlobalNames.QuestieAct2CutsceneName, GlobalNames.QuestieEdge, "AfterCutsceneSpawn", false);
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.QA2_HeronCutsceneAct2)
		{
			CheckAct2Finished();
		}
	}

	private void OnTimelocksUpdated()
	{
		if (!IsTimelockPassed)
		{
			return;
		}

		// One-shot: the first timelock update after the Heron lock passes reloads the Heron and stops listening.
		Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated , OnTimelocksUpdated);
		GameController.Story.ActorMan.FindActorByObjectId(ActorId.Heron).ForceLoaderCheck();
	}
}
