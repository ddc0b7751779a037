/*
 * Highlights Kwiet until the secret dialog has been finished, and a click starts it. When that
 * dialog ends, the code records a button press for Kwiet, puts Kwiet on the interview list actor's
 * checklist through the dialog's save request, and clears the highlight.
 */
using Lornevel.Story;

public class SBB_Kwiet_Secret : StoryBehaviour
{
    protected override void DoInit()
    {
        if (!GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog))
        {
            Actor.Highlighted = true;
        }
    }

    protected override void OnClickInRange()
    {
        Lornevel.Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.CurrentDialog) { return; }
        Lornevel.Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Actions.PressedButtonAction("Kwiet");
        Lornevel.Story.Actor interviewListActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.InterviewList);
        // The checklist entry shares the dialog's save request with the other changes from that
        // dialog.
        ActorState.EnsureItemOnChecklist(interviewListActor, ActorId.Kwiet, args.ssr);
        Actor.Highlighted = false;
    }
}
