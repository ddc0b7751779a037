/*
 * Keeps Napea at the Curon elixir spawn as gatekeeper, and moves her to
 * SBB_Napea_LifeElixir_Loader once all three act 5 quests are completed and the elixir machine is
 * done brewing.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Napea_GatekeeperAct5_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // This loader is always active, so the same state applies whatever the story progress.
            return true;
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // All three quests must be completed; for example, kobolds and compass done with the
            // search-message quest still open gives false.
            bool allMinigamesFinished = GameController.Story.QuestMan.IsCompleted(QuestId.BA5_SpreadSearchMessage) &&
                GameController.Story.QuestMan.IsCompleted(QuestId.BA5_RepairCompassKwiet) &&
                GameController.Story.QuestMan.IsCompleted(QuestId.BA5_DriveAwayKobolds);

            // The elixir machine state is read through a static method, not taken from this
            // actor's own state.
            return allMinigamesFinished && (SBB_ElixirMachine.GetCurrentState() == SBB_ElixirMachine.State.DoneBrewing);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
        Actor.State.CurrentDialog = DialogNames.BA5_NapeaGateKeeper;
        Actor.State.CurrentBehaviour = "SBB_Napea_GatekeeperAct5";
        Actor.State.SpawnPoint = "NapeaElixirSpawn";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Napea_LifeElixir_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
