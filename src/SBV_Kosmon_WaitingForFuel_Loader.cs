/// <summary>
/// Loader van het karakter Kosmon als hij nog wacht op de missiebrandstof.
/// </summary>
public class SBV_Kosmon_WaitingForFuel_Loader : StoryBehaviourLoader
{
    #region StoryBehaviourLoader implementation

    protected override string NextStoryStateLoader
    {
        get
        {
            // Loader used once the fuel tank quest is completed.
            return "SBV_Kosmon_OnParty_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Kosmon waits until VA5_FillFueltank is completed.
            return QuestMan.IsCompleted(QuestId.VA5_FillFueltank);
        }
    }

    public override void SetActiveStoryState()
    {
        // Placed in the engine room with no behaviour or dialog, so there is nothing to interact
        // with.
        Actor.State.CurrentScene = GlobalNames.EngineRoomSceneName;
        Actor.State.SpawnPoint = "KosmonSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.CurrentDialog = string.Empty;
    }

    #endregion
}
