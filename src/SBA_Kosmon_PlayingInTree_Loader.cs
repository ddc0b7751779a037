/// <summary>
/// Keeps the ape playing in the jungle tree on Cosmic Mountain with no behaviour, until the story
/// reaches act 5 or later and the next loader follows.
/// </summary>
public class SBA_Kosmon_PlayingInTree_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_Kosmon_StartAct5_Loader";

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 5;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "KosmonJungleTreePlayingInTreeSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
