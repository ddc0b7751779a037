/*
 * Places Olivia on Beauty Road with the shared SBB_MnO_TakeThemHome behaviour between completion
 * of the search-message quest and the end of the BA5_OEnMNachtmerriesGeenMinigame dialog.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Olivia_ElfSister_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // Uses the same condition as the Melopee loader, so both sisters appear and leave
            // together.
            return GameController.Story.QuestMan.IsCompleted(QuestId.BA5_SpreadSearchMessage) &&
                    !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA5_OEnMNachtmerriesGeenMinigame);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Never reports ready, so no next loader is set.
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        // When inactive, the scene and spawn are cleared, while the dialog and behaviour names
        // stay set.
        Actor.State.CurrentScene = ActiveInStory ? GlobalNames.BoomenieBeautyRoadSceneName : string.Empty;
        Actor.State.SpawnPoint = ActiveInStory ? "Olivia" : string.Empty;
        Actor.State.CurrentDialog = DialogNames.BA5_OEnMNachtmerriesGeenMinigame;
        Actor.State.CurrentBehaviour = "SBB_MnO_TakeThemHome";
    }

    public override void SetNextStoryState()
    {
    }
}
