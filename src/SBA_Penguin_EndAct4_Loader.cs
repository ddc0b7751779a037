/// <summary>
/// Keeps the penguin idle at the ice bank with no behaviour after the bridge quest, and hands over
/// to the act-five loader once the current act reaches five.
/// </summary>
public class SBA_Penguin_EndAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_Penguin_StartAct5_Loader).ToString();

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "PenguinIceBankIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
