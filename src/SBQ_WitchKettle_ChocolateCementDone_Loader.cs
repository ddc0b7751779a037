/// <summary>
/// Last kettle step: places the kettle at the chocolate-cement spawn with behaviour name
/// SBQ_WitchKettle_Empty and no dialog. It never reports ready and has no next step.
/// </summary>
public class SBQ_WitchKettle_ChocolateCementDone_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "WitchKettleChocolateCementSpawn";
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = "SBQ_WitchKettle_Empty";
    }

    public override void SetNextStoryState()
    {
    }
}
