/// <summary>
/// VeiliGeit idles at the lab desk until act 5.
/// </summary>
public class SBA_VeiliGeit_StartAct4_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// nameof turns a renamed or removed act 5 class into a compile error instead of a broken
    /// string lookup.
    /// </summary>
    protected override string NextStoryStateLoader => nameof(SBA_VeiliGeit_StartAct5_Loader);
    /// <summary>
    /// The check uses at least, not equals, so a save already past act 5 still moves on from this
    /// step.
    /// </summary>
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "VeiliGeitKabinetDeskIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
