/*
 * Chooses where Hap Hamster stands in the refectory. While the cocktail quest is assigned and the
 * recipe dialog is unfinished, Hap uses the talk spawn with that dialog and behaviour; otherwise
 * Hap uses the cooking spawn with nothing to click. After act 3 the actor moves on to the bread
 * loader.
 */
using Lornevel.Story;

/**
 * @brief Story behaviour loader which implements DF Haps character rhythm according to the old script
 */
public class SBB_HapHamster_CocktailRecipe_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // This becomes false once the recipe dialog finishes. SBB_HapHamster_CocktailRecipe
            // forces a loader check after adding the recipe, so the cooking layout then applies.
            return GameController.Story.QuestMan.IsAssigned(QuestId.BA2_MakeSweetLongCocktail)
                && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_HapHamsterLieflangcocktail);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct > 3;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;

		// Both branches set the spawn, the dialog and the behaviour, so no value from an earlier
		// state survives.
		if (ActiveInStory)
		{
			Actor.State.SpawnPoint = "HapHamsterTalkSpawn";
			Actor.State.CurrentDialog = DialogNames.BA2_HapHamsterLieflangcocktail;
			Actor.State.CurrentBehaviour = "SBB_HapHamster_CocktailRecipe";
		}
		else
		{
			Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
			Actor.State.CurrentDialog = string.Empty;
			Actor.State.CurrentBehaviour = string.Empty;
		}
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_HapHamster_BriBraBread_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
