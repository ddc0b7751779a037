/*
 * Puts Napea at the Curon animal queue with the errand-giving behaviour until
 * BA5_SpreadSearchMessage is assigned, then moves her to SBB_Napea_GatekeeperAct5_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Napea_MissionMessages_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        // This is the exact complement of IsReadyForNextBehaviour, so the loader is active until
        // the moment it becomes ready.
        get { return !GameController.Story.QuestMan.IsAssigned(QuestId.BA5_SpreadSearchMessage); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.BA5_SpreadSearchMessage); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
        // The behaviour is always set, even when inactive, because this loader hands over as soon
        // as it is inactive.
        Actor.State.CurrentDialog = DialogNames.BA5_NapeaGeeftMissieOpsporingsbericht;
        Actor.State.CurrentBehaviour = "SBB_Napea_MissionMessages";
        Actor.State.SpawnPoint = "NapeaAnimalQueue";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Napea_GatekeeperAct5_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
