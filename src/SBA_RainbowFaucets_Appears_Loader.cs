/*
 * Story loader with no readiness: the actor stays at the Cosmic Mountain spawn until
 * AA3_GetRainbowColorAgent is completed. After that, scene and spawn are both emptied.
 */
using Lornevel.Story;

public class SBA_RainbowFaucets_Appears_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => !QuestMan.IsCompleted(QuestId.AA3_GetRainbowColorAgent);

    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = ActiveInStory ? "RainbowFaucetsSpawn" : string.Empty;
        Actor.State.CurrentScene = ActiveInStory ? GlobalNames.AquarieCosmicMountain : string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
