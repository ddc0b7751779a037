/// <summary>
/// Places the panda at its idle spawn on the cosmic mountain with no behaviour, moving on only when
/// the current act reaches five.
/// </summary>
public class SBA_Panda_StartAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_Panda_StartAct5_Loader).ToString();

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "PandaBearIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
