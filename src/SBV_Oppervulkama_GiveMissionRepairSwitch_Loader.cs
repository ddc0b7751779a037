/*
 * Switch-room step that is active while the volcano switch actor's isbroken flag is set. Clicking
 * the highlighted actor plays the repair-switch mission dialog, which assigns VA5_FixLeverVulcano.
 * Once that quest is assigned, the step is ready and the waiting-for-fix loader is saved next.
 */
using Lornevel.Story;

public class SBV_Oppervulkama_GiveMissionRepairSwitch_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		// The flag is read from the separate VolcanoSwitch actor's state, not from this actor.
		get { return GameController.Story.ActorMan.FindActorByObjectId(ActorId.VolcanoSwitch).State.GetBool("isbroken"); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA5_FixLeverVulcano); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieSwitchRoom;
		Actor.State.SpawnPoint = "OppervulkamaSwitchSpawn";

		var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.VA5_OppervulkamaGeeftMissieSchakelaar;
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;
		parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA5_FixLeverVulcano);

		Actor.State.CurrentBehaviour = "SBV_Oppervulkama_GiveMissionRepairSwitch";
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Oppervulkama_WaitingForFix_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
