/**
 * @brief This story behaviour implements the beginning of the Lieflangcocktail quest
 * @details By querying the progress of the tomte quest and the cocktail quest, 
 *  according to script node 1 in the new scripts
 */
public class SBB_Monocle_MakeCocktail_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Active from the tomte quest's completion until the cocktail quest is completed. The loader
    /// never advances, because IsReadyForNextBehaviour is always false.
    /// </summary>
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.BA1_FindMushroomTomte)
                && !GameController.Story.QuestMan.IsCompleted(QuestId.BA2_MakeSweetLongCocktail);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        var story = GameController.Story; 
        // Lamp Jef must have a different oneliner group, otherwise he stutters about speurneus
        // The problem is, that during Boskoeien's nightmare or the last act, Monocle requires a different group number
        if ((story.QuestMan.IsCompleted(QuestId.BA2_MakeSweetLongCocktail) && story.CurrentAct == 2)
            || (story.QuestMan.IsAssigned(QuestId.BA4_FindSpeurneusBack) && story.CurrentAct == 4)
            || story.CurrentAct > 5)
            Actor.State.OnelinerGroup = 1;

        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "MonocleActorSpawn";
        Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA2_MonocleLieflangcocktail : string.Empty;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Monocle_MakeCocktail" : string.Empty;
    }

    /// <summary>
    /// Intentionally empty, because this loader never reports ready.
    /// </summary>
    public override void SetNextStoryState()
    {
    }
}
