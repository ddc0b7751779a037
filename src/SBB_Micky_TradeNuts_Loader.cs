/*
 * Places the actor at MickySpawn in BoomenieWisdomField with the trade dialog and behaviour. It is
 * ready to advance once BA3_HelpSquirrels is completed, after which it names
 * SBB_Micky_HelpCleaning_Loader and saves the state.
 */
using Lornevel.Story;

public class SBB_Micky_TradeNuts_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return true; } }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsCompleted(QuestId.BA3_HelpSquirrels); } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
        Actor.State.SpawnPoint = "MickySpawn";
        Actor.State.CurrentDialog = DialogNames.BA3_MEnKGeeftMissieNoten;
        Actor.State.CurrentBehaviour = "SBB_Micky_TradeNuts";
    } 

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Micky_HelpCleaning_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
