/*
 * Always gives the beehive the SBB_Beehive behaviour in the Boomenie entrance. It spawns at
 * BeehiveSpawn until BA1_RepairBeehive is completed and at BeehiveFloating afterwards; it is never
 * ready, and SetNextStoryState does nothing.
 */
using Lornevel.Story;

public class SBB_Beehive_Loader : StoryBehaviourLoader {
    protected override bool ActiveInStory { 
        get { return !GameController.Story.QuestMan.IsCompleted (QuestId.BA1_RepairBeehive); }
    }

    public override bool IsReadyForNextBehaviour { 
        get { return false; }
    }

    public override void SetActiveStoryState () {
        Actor.State.CurrentScene = GlobalNames.BoomenieEntranceSceneName;
        Actor.State.SpawnPoint = ActiveInStory ? "BeehiveSpawn" : "BeehiveFloating";
        Actor.State.CurrentBehaviour = "SBB_Beehive";
    }

    public override void SetNextStoryState () {
    }
}
