/// <summary>
/// Places Madame Q in her office with the train-dragon dialog on click. Until AA3_TrainYourDragon
/// is assigned, she starts highlighted, the highlight drops on dialog, and the dialog assigns that
/// quest. Afterwards the dialog stays but assigns nothing. Completing the quest readies the
/// done-training loader.
/// </summary>
public class SBA_MadameQ_StartAct3_Loader : StoryBehaviourLoader
{
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
		Actor.State.SpawnPoint = "QWorkSpawnWithoutRubblePile";
		DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.AA3_MQGivesQuestTrainDragon;
		if (ActiveInStory)
		{
			parameters.HighlightOnStart = true;
			parameters.DisableHighlightOnDialog = true;
			parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA3_TrainYourDragon);
		}
	}
	protected override bool ActiveInStory { get { return !QuestMan.IsAssigned(QuestId.AA3_TrainYourDragon); } }
	public override bool IsReadyForNextBehaviour	{ get { return QuestMan.IsCompleted(QuestId.AA3_TrainYourDragon); } }
	protected override string NextStoryStateLoader	{ get { return "SBA_MadameQ_DoneTrainingDragon_Loader"; } }
}
