/// <summary>
/// Idles Solange in the Cosmic Mountain scene at the jungle tree spawn with no behaviour, until act
/// 4 makes SBA_Solange_StartAct4_Loader ready.
/// </summary>
public class SBA_Solange_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Solange_StartAct4_Loader"; }
    }

    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 4; } }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SolangeJungleTreeIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
