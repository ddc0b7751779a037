/*
 * Places the actor at Schrijfwijze in BoomenieWisdomField with the interview mission. It is ready
 * as soon as BA3_FindOutSecretLornevelTree is assigned, then names
 * SBB_Schrijfwijze_Gatekeeper_Loader and saves the state.
 */
using Lornevel.Story;

public class SBB_Schrijfwijze_GiveMissionInterview_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return true; } }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsAssigned(QuestId.BA3_FindOutSecretLornevelTree); } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
        Actor.State.SpawnPoint = "Schrijfwijze";
        Actor.State.CurrentDialog = DialogNames.BA3_SchrijfwijzeGeeftMissieGeheim;
        Actor.State.CurrentBehaviour = "SBB_Schrijfwijze_GiveMissionInterview";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Schrijfwijze_Gatekeeper_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
