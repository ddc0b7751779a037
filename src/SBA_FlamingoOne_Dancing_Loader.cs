/// <summary>
/// Reuses the standing flamingo loader with flamingo one's cosmic stage dancing spawn and oneliner
/// group 1, advancing to its act 4 loader from act 4 on.
/// </summary>
public class SBA_FlamingoOne_Dancing_Loader : SBA_Flamingo_Standing_Loader
{
    protected override string NextStoryStateLoader { get { return "SBA_FlamingoOne_StartAct4_Loader"; } }
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 4;
        }
    }
    protected override string SpawnLocation { get { return "Flamingo1CosmicStageDancingSpawn"; } }
    protected override int OnelinerGroup { get { return 1; } }
}
