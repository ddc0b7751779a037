/// <summary>
/// Decides Micky's couch stage from the startedCleaning timestamp in Micky's saved state.
/// DoneCleaning, also read by Kwicky's and Micky's behaviours, turns true ten minutes of local
/// clock time after that stamp and drives ActiveInStory. This loader never reports ready and sets
/// no next loader, so it is the last stage here.
/// </summary>
public class SBB_Micky_CleaningCouch_Loader : StoryBehaviourLoader {
    public SBB_Micky_CleaningCouch_Loader() {
    }

    /// <summary>
    /// True as soon as the stamp exists, however little time has passed.
    /// </summary>
    public static bool StartedCleaning {
        get {
            Lornevel.Story.Actor actorByStateId = GameController.Story.ActorMan.GetActorByStateId(Lornevel.Story.InstanceIds.Micky);
            return actorByStateId.State.HasValue("startedCleaning");
        }
    }

    public static bool DoneCleaning {
        get {
            Lornevel.Story.Actor actorByStateId = GameController.Story.ActorMan.GetActorByStateId(Lornevel.Story.InstanceIds.Micky);
            if (!actorByStateId.State.HasValue("startedCleaning"))
                return false;
            // The stamp is a DateTime.ToBinary value stored as a decimal string; e.g. a stamp
            // taken at time T gives true from T plus 10 minutes onward.
            System.DateTime dateTime = System.DateTime.FromBinary(long.Parse(actorByStateId.State.GetString("startedCleaning")));
            return System.DateTime.Now > dateTime.Add(new System.TimeSpan(0, 10, 0));
        }
    }

    protected override bool ActiveInStory {
        get {
            return SBB_Micky_CleaningCouch_Loader.DoneCleaning;
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return false;
        }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
        // Once the seat quest is completed as well, Micky switches to SBB_Micky_Idle at
        // MickyNotBlocking with no dialog.
        if (SBB_Micky_CleaningCouch_Loader.DoneCleaning && GameController.Story.QuestMan.IsCompleted(QuestId.BA3_CleanSeat)) {
            Actor.State.SpawnPoint = "MickyNotBlocking";
            Actor.State.CurrentDialog = string.Empty;
            Actor.State.CurrentBehaviour = "SBB_Micky_Idle";
        }
        else {
            Actor.State.SpawnPoint = ActiveInStory ? "MickyDoneCleaningNav" : "MickyCleanSeatNav";
            Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA3_MEnKMissieDone : string.Empty;
            Actor.State.CurrentBehaviour = "SBB_Micky_CleaningCouch";
        }
    }

    public override void SetNextStoryState() {
    }
}
