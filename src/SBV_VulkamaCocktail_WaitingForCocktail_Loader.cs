/*
 * Keeps the actor at the volcano with SBV_VulkamaCocktail_WaitingForCocktail until
 * VA4_MakeFirecocktail is completed. It hands over to SBV_VulkamaCocktail_VulcanoFixed_Loader once
 * VA5_TurnOnVulcano is completed.
 */
using Lornevel.Story;

public class SBV_VulkamaCocktail_WaitingForCocktail_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.QuestMan.IsCompleted(QuestId.VA4_MakeFirecocktail);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA5_TurnOnVulcano);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieVolcano;
        Actor.State.SpawnPoint = "VulkamaCocktail";

        if (!ActiveInStory)
        {
            // After the cocktail quest the actor stays here with string.Empty as behaviour.
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        Actor.State.CurrentBehaviour = "SBV_VulkamaCocktail_WaitingForCocktail";
        // Read by the behaviour's OnClickInRange, which starts Actor.CurrentDialog.
        Actor.State.CurrentDialog = DialogNames.VA4_VulkamaCocktailMissieCocktail;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_VulkamaCocktail_VulcanoFixed_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
