/*
 * Keeps the beaver at the waterfall idle spawn until act 3. While AA2_RainbowCocktailToBeaver is
 * incomplete, clicking him plays the cocktail dialog and he accepts the rainbow cocktail. Handing
 * it over removes the item and completes the quest's delivery condition, which ends the active
 * state. Afterwards he has no behaviour.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_BennieBeaver_IsWaitingForHisCocktail_Loader : StoryBehaviourLoader {
	protected override string NextStoryStateLoader { get { return "SBA_BennieBeaver_StartAct3_Loader"; } }
    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsCompleted(QuestId.AA2_RainbowCocktailToBeaver);
        }
    }
    public override bool IsReadyForNextBehaviour
	{
		get { 
			return GameController.Story.CurrentAct >= 3;
		}
	}
	public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "BeaverWaterfallIdleSpawn";
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;

        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

            parameters.OnClickDialog = DialogNames.AA2_OnClickBennieBeaverRainbowCocktail;
            parameters.OnItemDialog = DialogNames.AA2_BennieBeaverUseIconRainbowCocktail;
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;

            parameters.UseIconItem = ActorId.RainbowCocktail;
            parameters.ActionsOnItem.AddItemToRemove(ActorId.RainbowCocktail);
            // Completing this condition is what makes ActiveInStory false on the next evaluation.
            parameters.ActionsOnItem.SetConditionsToComplete(QuestId.AA2_RainbowCocktailToBeaver, QuestConditions.AA2_RainbowCocktailToBeaver.CocktailDelivered);
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
