/// <summary>
/// Loader active only between the end of dialog BA3_MEnKHulp and the completion of quest
/// BA3_CleanSeat; it never reports ready and sets no next state.
/// </summary>
public class SBB_Kwicky_HelpCleaning_Loader : StoryBehaviourLoader {
    public SBB_Kwicky_HelpCleaning_Loader() {
    }

    protected override bool ActiveInStory {
        get {
            if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA3_MEnKHulp))
                return !GameController.Story.QuestMan.IsCompleted(QuestId.BA3_CleanSeat);
            return false;
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return false;
        }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
        // Active: KwickyDoneCleaningNav once DoneCleaning is true, otherwise KwickyCleanSeatNav.
        // Inactive: KwickyNotBlocking, where the behaviour's DoInit mounts the swing.
        string spawnPoint = ActiveInStory ? (SBB_Micky_CleaningCouch_Loader.DoneCleaning ? "KwickyDoneCleaningNav" : "KwickyCleanSeatNav") : "KwickyNotBlocking";
        Actor.State.SpawnPoint = spawnPoint;
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = "SBB_Kwicky_HelpCleaning";
    }

    public override void SetNextStoryState() {
    }
}
