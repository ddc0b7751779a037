/// <summary>
/// Reuses the standing flamingo loader with flamingo three's cosmic stage dancing spawn and
/// oneliner group 1, advancing to its act 4 loader from act 4 on.
/// </summary>
public class SBA_FlamingoThree_Dancing_Loader : SBA_Flamingo_Standing_Loader
{
    protected override string NextStoryStateLoader { get { return "SBA_FlamingoThree_StartAct4_Loader"; } }
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 4;
        }
    }
    protected override string SpawnLocation { get { return "Flamingo3CosmicStageDancingSpawn"; } }
    protected override int OnelinerGroup { get { return 1; } }
}
