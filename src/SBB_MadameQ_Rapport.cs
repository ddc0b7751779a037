/*
 * Highlights the actor; a click in range starts its current dialog, and when that dialog ends the
 * handler unhooks itself, clears the highlight and quest icon, finishes act 5 and starts a
 * cutscene.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_MadameQ_Rapport : StoryBehaviour
{
    protected override void DoInit()
    {
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Other dialogs ending leave the listener attached.
        if (args.dialog != Actor.CurrentDialog)
        {
            return;
        }
        // Unhooking here stops later endings of this dialog from finishing the act and starting
        // the cutscene again.
        Messenger.RemoveListener(Messages.DialogEnded, OnDialogFinished);
        Actor.Highlighted = false;
        Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;

        // The act is marked finished before the cutscene loads another scene.
        GameController.Story.SetActFinished(5, args.ssr);
        
        UIController.StartCutscene(GlobalNames.BoomenieAct5CutsceneName, GlobalNames.BoomenieCircusInterior, "GameStarter", false );
    }
}
