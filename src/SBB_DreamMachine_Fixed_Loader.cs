/*
 * Final loader for the dream machine. It is active once the moonstones quest is completed, it
 * never reports readiness for another behaviour, and its hand-over does nothing.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_DreamMachine_Fixed_Loader : StoryBehaviourLoader {
    protected override bool ActiveInStory {
        get { return (GameController.Story.QuestMan.IsCompleted(QuestId.BA2_FindMoonstones)); }
    }
    public override bool IsReadyForNextBehaviour {
        get { return false; }
    }
    public override void SetActiveStoryState() {
        // The quest icon and placement are set whether or not the loader is active; only the
        // behaviour name depends on it.
        Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
        Actor.State.SpawnPoint = "DreamMachineSpawn";
        if (ActiveInStory) {
            Actor.State.CurrentBehaviour = "SBB_DreamMachine_Fixed";
        }
    }
    public override void SetNextStoryState() {
    }
}
