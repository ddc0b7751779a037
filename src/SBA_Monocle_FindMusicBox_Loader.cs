/// <summary>
/// Always active and keeps Monocle in the corridor with no behaviour. Readiness comes only from the
/// story act rising above 1, which leads to the act 2 loader.
/// </summary>
public class SBA_Monocle_FindMusicBox_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 1; }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_Monocle_StartAct2_Loader"; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "MonocleActorSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
