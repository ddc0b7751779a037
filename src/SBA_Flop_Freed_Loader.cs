/// <summary>
/// Places the freed Flop at the Port Aquas idle spawn with its normal prefab and no behaviour,
/// handing over to the act 4 loader once the act reaches 4.
/// </summary>
public class SBA_Flop_Freed_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBA_Flop_StartAct4_Loader"; } }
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
        Actor.State.SpawnPoint = "FlopPortAquasIdleSpawn";
        Actor.State.Prefab = "Flop";
        Actor.State.CurrentBehaviour = string.Empty;
    }

}
