/// <summary>
/// Puts Yuki in the swamp once the hamster lure quest is completed, with a highlighted click dialog
/// that assigns the temperature quest and drops the highlight. The dialog assigns the quest that
/// readiness checks and then forces a loader check, so she moves to the loader for the next pie
/// with her state saved.
/// </summary>
public class SBV_Yuki_WantsAnotherSushiPie_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_LureSchipHamster); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA2_TakeCareOfTemperature); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointYuki";

		// Before the lure quest is done, she is placed but has no behaviour.
		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}

		var behaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

		behaviourParameters.HighlightOnStart = true;
		behaviourParameters.DisableHighlightOnDialog = true;

		behaviourParameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
		behaviourParameters.OnClickDialog = DialogNames.VA2_YukiGeeftMissieTaart;
		behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA2_TakeCareOfTemperature);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Yuki_WaitingForAnotherSushiPie_Loader";

		Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
