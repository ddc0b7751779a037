/// <summary>
/// Final throne step: shows the gold-foil behaviour at ThroneSpawn. It never reports ready, and
/// SetNextStoryState does nothing.
/// </summary>
public class SBQ_Throne_GoldFoil_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour => false;

    protected override bool ActiveInStory => true;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieThroneRoom;
        Actor.State.SpawnPoint = "ThroneSpawn";
        Actor.State.CurrentBehaviour = nameof(SBQ_Throne_GoldFoil);
    }

    public override void SetNextStoryState()
    {
    }
}
