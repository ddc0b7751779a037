/// <summary>
/// Keeps the Schildersezel actor in the Cosmic Mountain scene at its beach idle spawn with no
/// behaviour, and reports ready for SBA_Schildersezel_StartAct4_Loader once the current act reaches
/// 4.
/// </summary>
public class SBA_Schildersezel_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Schildersezel_StartAct4_Loader"; }
    }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 4; } }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SchildersezelBeachIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
