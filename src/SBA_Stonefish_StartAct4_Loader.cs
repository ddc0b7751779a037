/// <summary>
/// Keeps the stonefish at its out-of-the-way spawn in the Cave of Hydira with no behaviour. It
/// advances to the StartAct5 loader at act 5 or any later act.
/// </summary>
public class SBA_Stonefish_StartAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => nameof(SBA_Stonefish_StartAct5_Loader);
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
        Actor.State.SpawnPoint = "StoneFishOutofthewayIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
