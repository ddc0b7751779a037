/*
 * Loader for Hap Hamster in the refectorium while quest QA1_CocktailForKettle is active. When it
 * is not active, he stands at his talk spawn with no behaviour.
 */
using Lornevel.Story;

public class SBQ_HapHamster_WantsCocktail_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsActive(QuestId.QA1_CocktailForKettle);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Ready once the act passes 1. The next loader is the give-seeds loader.
            return GameController.Story.CurrentAct > 1;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        Actor.State.SpawnPoint = "HapHamsterTalkSpawn";

        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters options = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // Using the cocktail plays the use dialog, completes GaveCocktail and gives Sibold's
        // kettle. The cocktail itself is removed by SBQ_HapHamster_WantsCocktail, not by an item
        // action.
        options.UseIconItem = ActorId.Cocktail;
        options.OnClickDialog = DialogNames.QA1_HapHamsterGeeftMissieCocktail;
        options.OnItemDialog = DialogNames.QA1_HapHamsterUseIconCocktail;
        options.ActionsOnItem.SetConditionsToComplete(QuestId.QA1_CocktailForKettle, QuestConditions.QA1_CocktailForKettle.GaveCocktail);
        options.ActionsOnItem.AddItemToGive(ActorId.SiboldKettle);

        Actor.State.CurrentBehaviour = typeof(SBQ_HapHamster_WantsCocktail).ToString();
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = typeof(SBQ_HapHamster_GiveSeeds_Loader).ToString();
        StateSaveRequest.SaveState(Actor.State);
    }
}
