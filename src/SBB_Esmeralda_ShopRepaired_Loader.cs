/*
 * Keeps the actor idle at its entrance-scene spawn until the moonstones quest is assigned, then
 * points its loader at the feedback loader and saves.
 */
using Lornevel.Story;

public class SBB_Esmeralda_ShopRepaired_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // This is the opposite of IsReadyForNextBehaviour, so assigning the moonstones quest
            // ends this stage.
            return !GameController.Story.QuestMan.IsAssigned(QuestId.BA2_FindMoonstones);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.BA2_FindMoonstones);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieEntranceSceneName;
        // CurrentDialog is not written here, so the dialog left in the state by the previous
        // loader stays as it was.
        Actor.State.SpawnPoint = "EsmeraldaSpawn";

        Actor.State.CurrentBehaviour = "SBB_Esmeralda_Idle";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Esmeralda_LunaFeedback_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
