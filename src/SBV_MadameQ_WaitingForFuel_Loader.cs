/// <summary>
/// Loader van het karakter Madam Q als zij nog wacht op de missiebrandstof.
/// </summary>
public class SBV_MadameQ_WaitingForFuel_Loader : StoryBehaviourLoader
{
    #region StoryBehaviourLoader implementation

    protected override string NextStoryStateLoader
    {
        get
        {
            // Loader used once the fuel tank quest is completed.
            return "SBV_MadameQ_OnParty_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Madame Q waits until VA5_FillFueltank is completed.
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA5_FillFueltank);
        }
    }

    public override void SetActiveStoryState()
    {
        // Placed in the engine room with no dialog and no behaviour while waiting.
        Actor.State.CurrentScene = GlobalNames.EngineRoomSceneName;
        Actor.State.SpawnPoint = "MadameQSpawn";
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }

    #endregion
}
