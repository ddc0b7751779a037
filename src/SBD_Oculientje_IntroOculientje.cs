/*
 * Gives Oculientje's intro dialog. The actor stays highlighted until the dialog is finished, and a
 * click in range subscribes to dialog ends and starts it. The matching end completes the
 * explore-quest condition, clears the quest icon, enables oneliners and destroys the behaviour.
 */
using Lornevel;
using Lornevel.Story;

public class SBD_Oculientje_IntroOculientje : StoryBehaviour
{
    string dialogName;

    protected override void DoInit()
    {
        dialogName = Actor.CurrentDialog;
        Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(dialogName);
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        GameController.Story.StartDialog(dialogName);
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog != dialogName)
        {
            return;
        }

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

        GameController.Story.QuestMan.CompleteCondition(QuestId.DA1_ExploreLornevel, QuestConditions.DA1_ExploreLornevel.IntroOculientje, args.ssr);

        Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        // Queued on the same save request as the quest condition above.
        args.ssr.Add(Actor.State, false);

        Actor.Highlighted = false;
        actorOneliners.enabled = true;

        Destroy(this);
    }
}
