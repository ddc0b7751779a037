/// <summary>
/// Keeps the frog idle at its music spawn on Cosmic Mountain with no behaviour, until the Calypso
/// bar action plan quest is assigned and the next loader can take over.
/// </summary>
public class SBA_FrogKendrick_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_FrogKendrick_CanGoInBackPack_Loader";

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.AA3_ExecuteActionPlanCalypsoBar);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "FrogKendrickPlayingMusicSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
