/*
 * Places Melia for the search-message errand and hands over to SBB_Melia_FoundSisters_Loader once
 * the whole BA5_SpreadSearchMessage quest is completed.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Melia_SearchMessage_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get 
        { 
            // Active from the quest's assignment until its "melia" condition is completed.
            return GameController.Story.QuestMan.IsAssigned(QuestId.BA5_SpreadSearchMessage) && 
                   !GameController.Story.QuestMan.GetQuest(QuestId.BA5_SpreadSearchMessage).HasCompletedCondition("melia");
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get 
        { 
            // Waits for the whole quest, not just Melia's condition, so she stays on this loader,
            // without a behaviour, until every other condition is also completed.
            return GameController.Story.QuestMan.IsCompleted(QuestId.BA5_SpreadSearchMessage); 
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieElfHeightSceneName;
        Actor.State.SpawnPoint = "MeliaSpawn";
        Actor.State.CurrentDialog = DialogNames.BA5_MeliaOpsporingsbericht;
        // After her condition is completed, the behaviour is cleared even though the dialog is
        // still set.
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Melia_SearchMessage" : string.Empty;
    }

    public override void SetNextStoryState()
    {
        // The next loader is stored and saved together with the current state.
        Actor.State.Loader = "SBB_Melia_FoundSisters_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
