/*
 * Places Melia on the elf-height scene with her mission dialog, attaching SBB_Melia_FindSisters
 * until the find-sisters quest is assigned. That behaviour assigns the quest when the dialog ends.
 * After act 4 the actor moves on to the search-message loader.
 */
using Lornevel.Story;

/**
 * @brief This story behaviour implements the triggering of Melia's dialog
 */
public class SBB_Melia_FindSisters_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // The assignment made in SBB_Melia_FindSisters turns this false, which leaves Melia
            // with an empty behaviour.
            return !GameController.Story.QuestMan.IsAssigned(QuestId.BA2_FindBackElfSisters);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct > 4;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieElfHeightSceneName;
        Actor.State.CurrentDialog = DialogNames.BA2_MeliaGeeftMissie;
        Actor.State.SpawnPoint = "MeliaSpawn";
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Melia_FindSisters" : string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Melia_SearchMessage_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
