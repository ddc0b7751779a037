/*
 * Places the story bee at StoryBeeSpawn in the busy-beehive scene. It gets the mission behaviour
 * and dialog only after BA1_TomteHoningJacuzzi is finished and before the repair quest is
 * completed; otherwise both are cleared. From act 3 on it is ready, and the next state switches to
 * SBB_BusyBee_BookInterview_Loader and saves.
 */
using Lornevel.Story;

public class SBB_BusyBee_BeehiveMission_Loader : StoryBehaviourLoader {
    protected override bool ActiveInStory { 
        get { return GameController.Story.DialogMan.IsDialogFinished (DialogNames.BA1_TomteHoningJacuzzi) && !GameController.Story.QuestMan.IsCompleted (QuestId.BA1_RepairBeehive); }
    }

    public override bool IsReadyForNextBehaviour { 
        get { return GameController.Story.CurrentAct > 2; }
    }

    public override void SetActiveStoryState () {
        Actor.State.CurrentScene = GlobalNames.BoomenieBusyBeehiveSceneName;
        Actor.State.SpawnPoint = "StoryBeeSpawn";

        Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA1_BezigBijtjesGeeftMissie : string.Empty;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_BusyBee_BeehiveMission" : string.Empty;
    }

    public override void SetNextStoryState () {
        Actor.State.Loader = "SBB_BusyBee_BookInterview_Loader";
        Lornevel.Story.StateSaveRequest.SaveState (Actor.State);
    }
}
