/*
 * Places Schrijfwijze in the Wisdom Field and attaches the kobold behaviour from the end of
 * Speurneus's BA5_SpeurneusGeeftMissieHelpSW dialog until BA5_DriveAwayKobolds is completed.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Schrijfwijze_DriveAwayKobolds_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // Before the Speurneus dialog, and again after the quest is completed, she stands
            // there with no behaviour.
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA5_SpeurneusGeeftMissieHelpSW) &&
                !GameController.Story.QuestMan.IsCompleted(QuestId.BA5_DriveAwayKobolds);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        // This loader never reports ready, and SetNextStoryState leaves everything unchanged.
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
        Actor.State.SpawnPoint = "Schrijfwijze";
        // The mission dialog is set even while inactive, but without a behaviour nothing starts
        // it.
        Actor.State.CurrentDialog = DialogNames.BA5_SchrijfwijzeGeeftMissieKobolden;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Schrijfwijze_DriveAwayKobolds" : string.Empty;
    }

    public override void SetNextStoryState()
    {
    }
}
