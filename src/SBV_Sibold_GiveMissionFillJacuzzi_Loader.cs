/*
 * Always active; places Sibold outside the jacuzzi with a highlighted dialog that assigns the
 * refill-jacuzzi quest when played, using the ForceLoader evaluation. That assignment is exactly
 * what IsReadyForNextBehaviour checks, after which SetNextStoryState moves to the
 * waiting-till-refilled loader and saves.
 */
using Lornevel.Story;

public class SBV_Sibold_GiveMissionFillJacuzzi_Loader : StoryBehaviourLoader
{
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
			return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_RefillJacuzzi);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
		this.Actor.State.SpawnPoint = "SiboldOutsideJacuzziSpawn";

		var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;
		parameters.OnClickDialog = DialogNames.VA3_SiboldOpvullenJacuzzi;
		parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA3_RefillJacuzzi);
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = nameof(SBV_Sibold_WaitingTillJacuzziRefilled_Loader);
		StateSaveRequest.SaveState(this.Actor.State);
	}
}
