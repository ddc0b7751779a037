/// <summary>
/// Kahatsjoe step; ends when the swingset state records appliedkahatsjoe.
/// </summary>
public class SBB_Micky_Kahatsjoe_Loader : StoryBehaviourLoader {
    public SBB_Micky_Kahatsjoe_Loader() {
    }

    /// <summary>
    /// Always true, so this step has no inactive window and its state below is set unconditionally.
    /// </summary>
    protected override bool ActiveInStory {
        get {
            return true;
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            // The swingset is looked up by state id on every read, so readiness follows its latest
            // stored appliedkahatsjoe flag.
            Lornevel.Story.Actor swingset = GameController.Story.ActorMan.GetActorByStateId(Lornevel.Story.InstanceIds.Swingset);
            // No swingset actor yet means not ready.
            if (swingset != null)
                return swingset.State.GetBool("appliedkahatsjoe");
            return false;
        }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
        Actor.State.SpawnPoint = "MickySpawn";
        Actor.State.CurrentDialog = DialogNames.BA3_MEnKGeeftMissieKahatsjoe;
        Actor.State.CurrentBehaviour = "SBB_Micky_Kahatsjoe";
    }

    /// <summary>
    /// Switches the loader to the lianas step and saves the actor state at once, so a reload
    /// resumes there.
    /// </summary>
    public override void SetNextStoryState() {
        Actor.State.Loader = "SBB_Micky_Lianas_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
