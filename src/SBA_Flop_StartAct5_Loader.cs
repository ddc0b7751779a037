/// <summary>
/// Places Flop idle in the Cosmic Mountain sea with no behaviour; readiness is always false, so the
/// loader stays in this state.
/// </summary>
public class SBA_Flop_StartAct5_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        this.Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        this.Actor.State.SpawnPoint = "FlopCosmicSeaIdleSpawn";
        this.Actor.State.CurrentBehaviour = string.Empty;
    }
}
