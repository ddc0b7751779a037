/// <summary>
/// Loader active while quest BA3_NurseSickDragon is incomplete, placing Madame Q in the Kosmon
/// office at QDragonSpawn. It is ready once that quest is completed and quest
/// BA3_FindOutSecretLornevelTree is active, then hands over to SBB_MadameQ_BookInterview_Loader.
/// </summary>
public class SBB_MadameQ_CareForDragon_Loader : StoryBehaviourLoader {
    public SBB_MadameQ_CareForDragon_Loader() {
    }

    protected override bool ActiveInStory {
        get {
            return !GameController.Story.QuestMan.IsCompleted(QuestId.BA3_NurseSickDragon);
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            QuestManager questMan = GameController.Story.QuestMan;
            if (questMan.IsCompleted(QuestId.BA3_NurseSickDragon))
                return questMan.IsActive(QuestId.BA3_FindOutSecretLornevelTree);
            return false;
        }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.CurrentDialog = DialogNames.BA3_MQGeeftMissieDraakje;
        Actor.State.SpawnPoint = "QDragonSpawn";
        // After the quest is complete the behaviour name is empty, so no behaviour runs while she
        // waits for the secret quest to become active.
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_MadameQ_CareForDragon" : string.Empty;
    }

    public override void SetNextStoryState() {
        Actor.State.Loader = "SBB_MadameQ_BookInterview_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
