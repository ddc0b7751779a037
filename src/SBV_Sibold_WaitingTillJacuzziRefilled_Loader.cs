/*
 * Keeps Sibold outside the jacuzzi with an unhighlighted refill dialog while the refill quest is
 * assigned. It becomes ready when that quest is completed, then moves to the chilling-in-jacuzzi
 * loader and saves.
 */
using Lornevel.Story;

public class SBV_Sibold_WaitingTillJacuzziRefilled_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_RefillJacuzzi);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.VA3_RefillJacuzzi);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
		this.Actor.State.SpawnPoint = "SiboldOutsideJacuzziSpawn";

		var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.HighlightOnStart = false;
		parameters.OnClickDialog = DialogNames.VA3_SiboldOpvullenJacuzzi;
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = nameof(SBV_Sibold_ChillingInsideJacuzzi_Loader);
		StateSaveRequest.SaveState(this.Actor.State);
	}
}
