/// <summary>
/// Always-active loader that places Micky at MickySpawn with dialog BA3_MEnKGeeftMissieLianen and
/// the SBB_Micky_Lianas behaviour. It is ready once SBBAct3Swingset.IsSwingsetFixed is true, then
/// hands over to SBB_Micky_TradeNuts_Loader and saves.
/// </summary>
public class SBB_Micky_Lianas_Loader : StoryBehaviourLoader {
    public SBB_Micky_Lianas_Loader() {
    }

    protected override bool ActiveInStory {
        get {
            return true;
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return SBBAct3Swingset.IsSwingsetFixed;
        }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
        Actor.State.SpawnPoint = "MickySpawn";
        Actor.State.CurrentDialog = DialogNames.BA3_MEnKGeeftMissieLianen;
        Actor.State.CurrentBehaviour = "SBB_Micky_Lianas";
    }

    public override void SetNextStoryState() {
        Actor.State.Loader = "SBB_Micky_TradeNuts_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
