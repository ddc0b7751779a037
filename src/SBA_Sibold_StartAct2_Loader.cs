/// <summary>
/// Keeps the actor out of the world, with empty scene, spawn and behaviour, until AA2_StopStorm is
/// completed. Then it hands over to the Cosmic Mountain loader.
/// </summary>
public class SBA_Sibold_StartAct2_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_Sibold_StandingAtCosmicMountain_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA2_StopStorm);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
