/*
 * Places the igloo on Cosmic Mountain with the building behaviour. While fewer than BlocksToGive
 * blocks have been given, building blocks can be used on it, and each use removes one and forces
 * the loader. It never reports ready, so no loader follows.
 */
using Lornevel.Story;

public class SBA_Igloo_Building_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // Reads the stored count, so the check flips once the block that reaches BlocksToGive
            // is saved.
            return Actor.State.GetNumber(IglooBehaviour.BlocksGiven) < IglooBehaviour.BlocksToGive;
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
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "Igloo";

        var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        if (ActiveInStory)
        {
            behaviourParameters.UseIconItem = ActorId.IglooBuildingBlocks;
            behaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.IglooBuildingBlocks);
            // Forcing the loader after each block re-runs SetActiveStoryState, which stops
            // offering blocks once the count is reached.
            behaviourParameters.ForceLoaderOnItem = true;
        }
        // Set in both cases, so a finished igloo still shows its built stage.
        Actor.State.CurrentBehaviour = "SBA_Igloo_Building";
    }
}
