/// <summary>
/// Always-active loader placing Madame Q at QWorkSpawn in the Q office with dialog
/// BA3_MQGeheimLornevelboom. It becomes ready only when she is checked on the interview list and
/// the story act is above 3. It then hands over to SBB_MadameQ_Oil_Loader and saves.
/// </summary>
public class SBB_MadameQ_BookInterview_Loader : StoryBehaviourLoader {
    public SBB_MadameQ_BookInterview_Loader() {
    }

    protected override bool ActiveInStory {
        get {
            return true;
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return Lornevel.Story.ActorState.CompletedOnCheckList(GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.InterviewList), Lornevel.Story.ActorId.MadameQ) && GameController.Story.CurrentAct > 3;
        }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "QWorkSpawn";
        Actor.State.CurrentDialog = DialogNames.BA3_MQGeheimLornevelboom;
        Actor.State.CurrentBehaviour = "SBB_MadameQ_BookInterview";
    }

    public override void SetNextStoryState() {
        Actor.State.Loader = "SBB_MadameQ_Oil_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
