/// <summary>
/// Places Korbin in the Boomenie entrance scene at KorbinSpawn with dialog BA3_KorbinGeeftMissieVMN
/// and behaviour SBB_Korbin_ForgetMeNotGrowing, and is always active. Once quest
/// BA1_KorbinRemeberDream is completed it reports ready, and SetNextStoryState writes
/// SBB_Korbin_Dream_Loader into the actor state and saves it.
/// </summary>
public class SBB_Korbin_ForgetMeNotGrowing_Loader : StoryBehaviourLoader {
    public SBB_Korbin_ForgetMeNotGrowing_Loader() {
    }
    protected override bool ActiveInStory {
        get {
            return true;
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return GameController.Story.QuestMan.IsCompleted(QuestId.BA1_KorbinRemeberDream);
        }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.BoomenieEntranceSceneName;
        Actor.State.CurrentDialog = DialogNames.BA3_KorbinGeeftMissieVMN;
        Actor.State.SpawnPoint = "KorbinSpawn";
        Actor.State.CurrentBehaviour = "SBB_Korbin_ForgetMeNotGrowing";
    }

    public override void SetNextStoryState() {
        Actor.State.Loader = "SBB_Korbin_Dream_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
