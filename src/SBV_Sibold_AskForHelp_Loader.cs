/*
 * Keeps Sibold in the jacuzzi at the tower exterior. While the letter quest is assigned, he gets a
 * highlighted click dialog and the chilling behaviour; otherwise he gets the SBV_Sibold_AskForHelp
 * behaviour with no dialog. The loader becomes ready when the jacuzzi actor's WaterLevel number
 * equals 0, then hands over to the scrap iron mission loader and saves.
 */
using Lornevel.Story;

public class SBV_Sibold_AskForHelp_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_GetLetter);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			var jacuzzi = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Jacuzzi);
			return jacuzzi.State.GetNumber("WaterLevel") == 0;
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
		this.Actor.State.SpawnPoint = "SiboldInsideJacuzziSpawn";

		if (!ActiveInStory)
		{
			this.Actor.State.CurrentBehaviour = nameof(SBV_Sibold_AskForHelp);
			this.Actor.State.CurrentDialog = string.Empty;
			return;
		}

		var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;
		parameters.OnClickDialog = DialogNames.VA3_SiboldIjzer;

		this.Actor.State.CurrentBehaviour = nameof(SBV_Sibold_ChillingInsideJacuzzi);
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = nameof(SBV_Sibold_GiveMissionGetScrapIron_Loader);
		StateSaveRequest.SaveState(this.Actor.State);
	}
}
