/*
 * Loader that keeps the dream machine in its broken state during the moonstones part of the story.
 * The machine counts as broken when all five prerequisite quests are completed, the elf-sisters
 * quest is assigned and the moonstones quest is not yet completed. Completing the moonstones quest
 * both ends this state and makes the loader ready for the Fixed loader.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_DreamMachine_Broken_Loader : StoryBehaviourLoader {
    /// <summary>
    /// IsMachineBroken checks this whole list at once and is public and static, so it can be read
    /// without a loader instance.
    /// </summary>
    public static readonly QuestId[] PrerequisiteQuests = {
        QuestId.BA2_PickMagentaMushroom,
        QuestId.BA2_NurseBeeSting,
        QuestId.BA2_CollectFourLeafClover,
        QuestId.BA2_FindSilverParticles,
        QuestId.BA2_MakeSweetLongCocktail
    };

    public static bool IsMachineBroken {
        get {
            return GameController.Story.QuestMan.IsCompleted(PrerequisiteQuests) &&
                GameController.Story.QuestMan.IsAssigned(QuestId.BA2_FindBackElfSisters) &&
                !GameController.Story.QuestMan.IsCompleted(QuestId.BA2_FindMoonstones);
        }
    }

    protected override bool ActiveInStory {
        get { return IsMachineBroken; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return (GameController.Story.QuestMan.IsCompleted(QuestId.BA2_FindMoonstones)); }
    }

    public override void SetActiveStoryState() {
        // Scene and spawn are set even when the loader is inactive; only the behaviour name and
        // quest icon depend on the broken check.
        Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
        Actor.State.SpawnPoint = "DreamMachineSpawn";
        if (ActiveInStory) {
            Actor.State.CurrentBehaviour = "SBB_DreamMachine_Broken";
            Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
        }
    }

    public override void SetNextStoryState() {
        Actor.State.Loader = "SBB_DreamMachine_Fixed_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
