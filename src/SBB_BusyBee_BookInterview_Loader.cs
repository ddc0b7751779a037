/*
 * Decides when the busy bee interview behaviour applies: it is active while the tree-secret quest
 * is active, and ready to hand over once the story act passes 3. SetActiveStoryState puts the bee
 * at its hive spawn with the interview dialog and behaviour name. SetNextStoryState points the
 * actor at SBB_BusyBee_SearchMessage_Loader and saves the state.
 */
using Lornevel;
using Lornevel.Story;
 
public class SBB_BusyBee_BookInterview_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsActive(QuestId.BA3_FindOutSecretLornevelTree);
        }
    }
 
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct > 3;
        }
    }
 
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieBusyBeehiveSceneName;
        Actor.State.SpawnPoint = "StoryBeeSpawn";
        Actor.State.CurrentDialog = DialogNames.BA3_BezigeBijtjesGeheimLornevelboom;
        Actor.State.CurrentBehaviour = "SBB_BusyBee_BookInterview";
    }
 
    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_BusyBee_SearchMessage_Loader";
        StateSaveRequest.SaveState(Actor.State);      
    }
}
