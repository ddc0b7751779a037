/*
 * Crocodile state in which using the scale brush on him removes it, plays the scrubbing dialog and
 * completes the scrubbing-brush condition of the tears quest. It hands over to the wants-pipette
 * loader once the quest has two or more completed conditions.
 */
using Lornevel.Story;

public class SBV_Crocodile_WaitingToBeScrubbed_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return true; }
	}

	public override bool IsReadyForNextBehaviour
	{
        // The basket condition is completed in the loader before this one, so scrubbing takes the
        // count from 1 to 2.
        get { return GameController.Story.QuestMan.GetQuest(QuestId.VA1_GetCrocodileTears).NbCompletedConditions >= 2; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointCrocodile";
	
		var param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.OnClickDialog = DialogNames.VA1_KrokodilGeeftMissieSchubben;
        param.OnItemDialog = DialogNames.VA1_KrokodilUseIconSchrobber;
        param.ForceLoaderOnItem = true;
		param.UseIconItem = ActorId.ScaleBrush;
		param.ActionsOnItem.AddItemToRemove(ActorId.ScaleBrush);
		param.ActionsOnItem.SetConditionsToComplete(QuestId.VA1_GetCrocodileTears, QuestConditions.VA1_GetCrocodileTears.ScrubbingBrush);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Crocodile_WantsPipette_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
