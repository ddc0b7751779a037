/*
 * Always active; places Sibold in the jacuzzi with default parameters and the chilling behaviour.
 * It becomes ready once the story act exceeds 4 (act 5, for example), then switches to the
 * repair-switch loader and saves the state.
 */
using Lornevel.Story;

public class SBV_Sibold_ChillingInsideJacuzzi_Loader : StoryBehaviourLoader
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
			return GameController.Story.CurrentAct > 4;
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
		this.Actor.State.SpawnPoint = "SiboldInsideJacuzziSpawn";

		this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		this.Actor.State.CurrentBehaviour = nameof(SBV_Sibold_ChillingInsideJacuzzi);
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = nameof(SBV_Sibold_AskToRepairSwitch_Loader);
		StateSaveRequest.SaveState(this.Actor.State);
	}
}
