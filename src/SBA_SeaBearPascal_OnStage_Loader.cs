/// <summary>
/// Final sea bear state. It never reports ready, and it puts the actor at the stage singing spawn
/// with the SBA_SeaBearPascal_OnStage behaviour and oneliner group 1.
/// </summary>
public class SBA_SeaBearPascal_OnStage_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return false; } }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "SeaBearStageSingingSpawn";
        Actor.State.CurrentBehaviour = "SBA_SeaBearPascal_OnStage";
        Actor.State.OnelinerGroup = 1;
    }
}
