/// <summary>
/// End state of the witch house: the normal behaviour at WitchHouseSpawn with no dialog. It never
/// reports ready and has no next step.
/// </summary>
public class SBQ_WitchHouse_Fixed_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "WitchHouseSpawn";
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = nameof(SBQ_WitchHouse_Normal);
    }

    public override void SetNextStoryState()
    {
    }
}
