using Lornevel;
using Lornevel.Story;

/// <summary>
/// Active while the seed quest runs and the player has no pea seeds yet; once seeds are in the
/// backpack the hamster returns to idle cooking.
/// </summary>
public class SBQ_HapHamster_GiveSeeds_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsActive(QuestId.QA2_GetSeeds) 
                && !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.SeedPea);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false; // Return false is correct! If you return true here once you'll become stuck. If the player presses on the icon you give him seeds and move him to the next loader
        }
    }

    /// <summary>
    /// The scene is set first so both branches keep the hamster in the refectorium.
    /// </summary>
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = "SB_HapHamster_Idle";
            Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
            Actor.State.CurrentDialog = string.Empty;
            return;
        }

        Actor.State.SpawnPoint = "HapHamsterTalkSpawn";
        Actor.State.CurrentBehaviour = "SBQ_HapHamster_GiveSeeds";
        Actor.State.CurrentDialog = DialogNames.QA2_HapRadijs;
    }

    public override void SetNextStoryState()
    {
        // Nothing happens on the hapHamster, he is stationary on the same spot
    }
}
