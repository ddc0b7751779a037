/// <summary>
/// Always keeps the male forest cow on Beauty Road with no dialog or behaviour, choosing its spawn
/// by act: act 4 or later gives ForestCowSpawn2, and act 3 or earlier gives ForestCowSpawnBlocker2.
/// </summary>
public class SBB_ForestCowMale_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieBeautyRoadSceneName;
        Actor.State.SpawnPoint = GameController.Story.CurrentAct > 3 ? "ForestCowSpawn2" : "ForestCowSpawnBlocker2";
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }

    public override void SetNextStoryState() { }
}
