/// <summary>
/// Reuses the standing flamingo loader with flamingo two's cosmic stage dancing spawn and oneliner
/// group 1, advancing to its act 4 loader from act 4 on.
/// </summary>
public class SBA_FlamingoTwo_Dancing_Loader : SBA_Flamingo_Standing_Loader
{
    protected override string NextStoryStateLoader { get { return "SBA_FlamingoTwo_StartAct4_Loader"; } }
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 4;
        }
    }
    protected override string SpawnLocation { get { return "Flamingo2CosmicStageDancingSpawn"; } }
    protected override int OnelinerGroup { get { return 1; } }
}
