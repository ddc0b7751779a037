/// <summary>
/// Places Sakura at the igloo idle spawn with no behaviour, and makes
/// SBA_SnowMonkeySakura_StartAct4_Loader ready from act 4.
/// </summary>
public class SBA_SnowMonkeySakura_StandingAtIgloo_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_SnowMonkeySakura_StartAct4_Loader"; }
    }

    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 4; } }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SakuraIglooIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
