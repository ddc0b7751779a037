/// <summary>
/// Keeps the found sea cow at its Port Aquas idle spawn with no behaviour, until act 4 makes
/// SBA_SeaCow_StartAct4_Loader ready.
/// </summary>
public class SBA_SeaCow_BackInSchool_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_SeaCow_StartAct4_Loader"; }
    }

    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 4; } }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "SeaCowPortAquasIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
