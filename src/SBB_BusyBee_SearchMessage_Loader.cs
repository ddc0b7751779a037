/*
 * Keeps the busy bee on the search-message behaviour while the SpreadSearchMessage quest is
 * assigned and its busybee condition is still open. When the whole quest is completed, not just
 * this condition, the actor is ready to move on. SetNextStoryState then hands it to the honey
 * loader and saves that choice.
 */
using Lornevel.Story;

public class SBB_BusyBee_SearchMessage_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.BA5_SpreadSearchMessage)
                   && !GameController.Story.QuestMan.GetQuest(QuestId.BA5_SpreadSearchMessage).HasCompletedCondition("busybee");
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.BA5_SpreadSearchMessage); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieBusyBeehiveSceneName;
        Actor.State.SpawnPoint = "StoryBeeSpawn";
        Actor.State.CurrentDialog = DialogNames.BA5_BezigeBijtjesOpsporingsbericht;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_BusyBee_SearchMessage" : string.Empty;
    }

    public override void SetNextStoryState()
    {
        // Stored in state and saved so the switch to the honey loader persists across reloads.
        Actor.State.Loader = "SBB_BusyBee_Honey_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
