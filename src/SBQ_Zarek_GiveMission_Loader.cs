/// <summary>
/// Controls Zarek's first stage at ZarekSpawn in QuestieEdge. He is highlighted, and clicking him
/// plays QA3_ZarekGeeftMissieSchapelier, which assigns QA3_HelpZarek using the ForceLoader
/// evaluation method. Once that quest is assigned, he moves to
/// SBQ_Zarek_WaitingForSchapelieren_Loader and saves.
/// </summary>
public class SBQ_Zarek_GiveMission_Loader : StoryBehaviourLoader
{
	private static readonly QuestId AssociatedQuest = QuestId.QA3_HelpZarek;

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
			// Ready as soon as the dialog's own action assigns the quest, so finishing that dialog
			// is what advances Zarek.
			return GameController.Story.QuestMan.IsAssigned(SBQ_Zarek_GiveMission_Loader.AssociatedQuest);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieEdge;
		this.Actor.State.SpawnPoint = "ZarekSpawn";
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.HighlightOnStart = true;
		defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.QA3_ZarekGeeftMissieSchapelier;
		defaultStoryBehaviourParameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
		defaultStoryBehaviourParameters.ActionsOnDialog.AddQuestToAssign(SBQ_Zarek_GiveMission_Loader.AssociatedQuest);
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_Zarek_WaitingForSchapelieren_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
