/*
 * Drives Alfie while VA1_MakeClothesNormal is assigned but not yet completed; outside that window
 * his behaviour is cleared. Using the clothes item on him plays the done dialog, removes the
 * clothes and completes the normal-clothes condition. He moves on to the sugar-beans loader once
 * VA4_DistributeSugarBeans is assigned.
 */
using Lornevel.Story;

public class SBV_Alfie_WaitingForNormalClothes_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_MakeClothesNormal) && !GameController.Story.QuestMan.IsCompleted(QuestId.VA1_MakeClothesNormal); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.VA4_DistributeSugarBeans);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointAlfie";

		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;	// Important to clear the actor's behaviour when not active.
			return;
		}

        var param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        param.OnClickDialog = DialogNames.VA1_AlfieGeeftMissieVergroten;
        param.OnItemDialog = DialogNames.VA1_AlfieMissieVergrotenDone;
        param.ForceLoaderOnItem = true;
        param.UseIconItem = ActorId.Clothes;
        // One removal is queued per clothes item counted by the monitor. If amountOfClothes is 0,
        // nothing is removed, but the condition below is still set.
        for (int i = 0; i < MakeClothesNormalMonitor.amountOfClothes; i++)
        {
            param.ActionsOnItem.AddItemToRemove(ActorId.Clothes);
        }
        param.ActionsOnItem.SetConditionsToComplete(QuestId.VA1_MakeClothesNormal, QuestConditions.VA1_MakeClothesNormal.NormalClothes);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Alfie_WaitingForSugarBeans_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
