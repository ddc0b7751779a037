/*
 * While VA1_GetCrocodileTears is not completed, using the pipette on the crocodile removes it,
 * gives crocodile tears and completes the pipette condition. Once the quest is completed, his
 * behaviour is cleared. He moves on to the got-bleached loader when VA4_DistributeSugarBeans is
 * assigned.
 */
using Lornevel.Story;

public class SBV_Crocodile_WaitingForPipette_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
        get { return !GameController.Story.QuestMan.IsCompleted(QuestId.VA1_GetCrocodileTears); }
	}

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA4_DistributeSugarBeans); }
    }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointCrocodile";

		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;	// Important to clear the actor's behaviour when not active.
			return;
		}

		var param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.OnClickDialog = DialogNames.VA1_KrokodilGeeftMissiePipet;
        param.OnItemDialog = DialogNames.VA1_KrokodilUseIconPipet;
        param.ForceLoaderOnItem = true;
		param.UseIconItem = ActorId.Pipette;
		param.ActionsOnItem.AddItemToRemove(ActorId.Pipette);
		// The removal and the give sit in one action list, so a single use swaps the pipette for
		// the tears.
		param.ActionsOnItem.AddItemToGive(ActorId.CrocodileTears);
		param.ActionsOnItem.SetConditionsToComplete(QuestId.VA1_GetCrocodileTears, QuestConditions.VA1_GetCrocodileTears.Pipette);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Crocodile_GotBleached_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
