/// <summary>
/// Loader that, once dialog BA3_SchrijfwijzeUseIconVolleEmmer has finished, places Micky at
/// MickyNotBlocking with dialog BA3_MEnKHulp and SBB_Micky_HelpCleaning; before that it uses
/// SBB_Micky_Idle with no dialog. It becomes ready as soon as Micky's state holds a startedCleaning
/// stamp, then hands over to SBB_Micky_CleaningCouch_Loader.
/// </summary>
public class SBB_Micky_HelpCleaning_Loader : StoryBehaviourLoader {
    public SBB_Micky_HelpCleaning_Loader() {
    }

    protected override bool ActiveInStory {
        get {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA3_SchrijfwijzeUseIconVolleEmmer);
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return GameController.Story.ActorMan.GetActorByStateId(Lornevel.Story.InstanceIds.Micky).State.HasValue("startedCleaning");
        }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
        Actor.State.SpawnPoint = "MickyNotBlocking";
        Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA3_MEnKHulp : string.Empty;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Micky_HelpCleaning" : "SBB_Micky_Idle";
    }

    public override void SetNextStoryState() {
        Actor.State.Loader = "SBB_Micky_CleaningCouch_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
