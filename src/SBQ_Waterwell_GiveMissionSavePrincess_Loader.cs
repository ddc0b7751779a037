/// <summary>
/// Controls the well stage in QuestieEdge at WaterwellSpawn that hands out QA3_SavePrincess. It
/// becomes active once QA3_FindSecrets is assigned. Clicking then plays
/// QA3_LiesjeGeeftMissieRedden, which assigns the quest using the ForceLoader evaluation method.
/// When QA3_SavePrincess is assigned, it moves to SBQ_Waterwell_WaitingForItems_Loader and saves.
/// </summary>
public class SBQ_Waterwell_GiveMissionSavePrincess_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			// QA3_FindSecrets is assigned by SBQ_Zarek_GiveMissionSecretPapers_Loader's dialog, so
			// the well has no behaviour until Zarek's dialog has run.
			return GameController.Story.QuestMan.IsAssigned(QuestId.QA3_FindSecrets);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.QA3_SavePrincess);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.SpawnPoint = "WaterwellSpawn";
		this.Actor.State.CurrentScene = GlobalNames.QuestieEdge;
		if (!this.ActiveInStory)
		{
			this.Actor.State.CurrentBehaviour = string.Empty;
		}
		else
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.QA3_LiesjeGeeftMissieRedden;
			defaultStoryBehaviourParameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
			defaultStoryBehaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA3_SavePrincess);
		}
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_Waterwell_WaitingForItems_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
