/// <summary>
/// Places the frog at its Calypso bar music spawn in Port Aquas with no behaviour, and stays in
/// this stage until the story reaches act 4 or later.
/// </summary>
public class SBA_FrogKendrick_PlayingAtCalypsosBar_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_FrogKendrick_StartAct4_Loader";

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 4;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "FrogKendrickCalypsoBarPlayingMusicSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
