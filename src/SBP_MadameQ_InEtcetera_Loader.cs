/// <summary>
/// Puts the actor in the Etcetera scene, where clicking plays the dialog that assigns the invention
/// quest. It waits for that quest and the landing flag before advancing.
/// </summary>
public class SBP_MadameQ_InEtcetera_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_MadameQ_AtGatePlanetapie_Loader"; } }

	public override bool IsReadyForNextBehaviour { get { return  QuestMan.IsAssigned(QuestId.PA1_YourInvention) && SBP_TvPinCode_StartAct1.LandedOnPlanetapie; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
		Actor.State.SpawnPoint = "MadameQSpawn";

		DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		// Computed when the state is set, so if the dialog was already finished, the actor starts
		// without a highlight.
		parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_MQGivesQuestYourInvention);
		parameters.DisableHighlightOnDialog = true;
		parameters.OnClickDialog = DialogNames.PA1_MQGivesQuestYourInvention;
		parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA1_YourInvention);
	}
}
