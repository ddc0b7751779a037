/*
 * Puts the forest cow at its spawn on the beauty-road scene. While the bee-sting quest is active
 * and the tube-use dialog is unfinished, the cow gets the tube dialog and SBB_ForestCow_Tube.
 * After act 2 the actor moves on to the milk loader and the state is saved.
 */
using Lornevel.Story;

/**
 * @brief This story behaviour loader implements SBB_ForestCow_Tube according
 *  to the script in Boskoeien at the beginning of her nightmares
 */
public class SBB_ForestCow_Tube_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // Both conditions must hold. When the tube-use dialog finishes, SBB_ForestCow_Tube
            // forces a loader check, which ends the tube phase.
            return GameController.Story.QuestMan.IsActive(QuestId.BA2_NurseBeeSting) 
                && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_BoskoeienUseIconTube);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Readiness depends on the act alone, not on the tube dialog.
            return GameController.Story.CurrentAct > 2;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieBeautyRoadSceneName;
        Actor.State.SpawnPoint = "ForestCowSpawn1";

        // When the cow is inactive, both the dialog and the behaviour become empty, so it stands
        // without interaction.
        Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA2_BoskoeienTube : string.Empty;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_ForestCow_Tube" : string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_ForestCow_MilkForNightmares_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
