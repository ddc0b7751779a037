/// <summary>
/// Controls Zarek's stage that hands out QA3_FindSecrets. He sits at ZarekSittingSpawn in
/// QuestieEdge, highlighted until the dialog starts, and clicking him plays a dialog that assigns
/// the quest. Once the quest is assigned, he moves to SBQ_Zarek_WaitingForSecretPapers_Loader and
/// saves.
/// </summary>
public class SBQ_Zarek_GiveMissionSecretPapers_Loader : StoryBehaviourLoader
{
	private static readonly QuestId AssociatedQuest = QuestId.QA3_FindSecrets;

	protected override bool ActiveInStory
	{
		get
		{
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(SBQ_Zarek_GiveMissionSecretPapers_Loader.AssociatedQuest);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieEdge;
		this.Actor.State.SpawnPoint = "ZarekSittingSpawn";
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.HighlightOnStart = true;
		defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.QA3_ZarekGeeftMissieGeheimen;
		defaultStoryBehaviourParameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
		defaultStoryBehaviourParameters.ActionsOnDialog.AddQuestToAssign(SBQ_Zarek_GiveMissionSecretPapers_Loader.AssociatedQuest);
		// This behaviour reads SpawnPoint at init, so Zarek is posed at ZarekSittingSpawn set
		// above.
		this.Actor.State.CurrentBehaviour = "SBQ_Zarek_GiveMissionSecretPapers";
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_Zarek_WaitingForSecretPapers_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
