/// <summary>
/// Always-active loader that puts Kwicky in the wisdom field scene at KwickySpawn with no dialog
/// and the SBB_Kwicky_Blocking behaviour. It is ready once quest BA3_HelpSquirrels is completed,
/// then switches the saved state to SBB_Kwicky_HelpCleaning_Loader.
/// </summary>
public class SBB_Kwicky_Blocking_Loader : StoryBehaviourLoader {
    public SBB_Kwicky_Blocking_Loader() {
    }

    protected override bool ActiveInStory {
        get {
            return true;
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return GameController.Story.QuestMan.IsCompleted(QuestId.BA3_HelpSquirrels);
        }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
        Actor.State.SpawnPoint = "KwickySpawn";
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = "SBB_Kwicky_Blocking";
    }

    public override void SetNextStoryState() {
        Actor.State.Loader = "SBB_Kwicky_HelpCleaning_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
