/*
 * Places Poppy on the plastic beach. While the astronomical map quest is open, she gets a
 * highlighted testimony dialog that completes the map quest's ShipRepaired condition. Otherwise
 * she has no behaviour. She moves on to the DragonSaved loader, which uses the same spawn.
 */
using Lornevel.Story;

public class SBA_AtlanticPuffinPoppy_StartAct5_Loader : StoryBehaviourLoader
{

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_AtlanticPuffinPoppy_DragonSaved_Loader";
		}
	}
	protected override bool ActiveInStory
	{
		get
		{
			return !StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA1_CompleteAstronomicalMap);
		}
	}
	
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// Both quests must be completed. For example, if the map is completed but the dragon
			// is not yet rescued, Poppy stays here, inactive with no behaviour, until the rescue
			// completes.
			return StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA5_RescueBabyDragon) &&
				StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA1_CompleteAstronomicalMap);
		}
	}
	
	public override void SetActiveStoryState()
	{
        this.Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        this.Actor.State.SpawnPoint = "PoppyPlasticBeachIdleSpawn";
		
		if (this.ActiveInStory)
		{
            DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.AA5_PoppyTestifies;
            // The dialog completes only this condition; ActiveInStory turns false only once the
            // whole map quest counts as completed.
            parameters.ActionsOnDialog.SetConditionToComplete(QuestId.AA1_CompleteAstronomicalMap, 
				QuestConditions.AA1_CompleteAstronomicalMap.ShipRepaired);
			parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
		}
		else
		{
		    this.Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
