/*
 * Lets Madame Q tick herself off the checklist held by the InterviewList actor. She stays
 * highlighted until she is checked. A click while quest BA3_FindOutSecretLornevelTree is assigned
 * and she is unchecked subscribes to the dialog-end message before starting her dialog. When her
 * dialog ends the listener is removed, and only an end on node 30 or 43 clears the highlight and
 * adds her to the checklist through the dialog's save request.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_MadameQ_BookInterview : StoryBehaviour {
    private float toldSecretNode1 = 30f;
    private float toldSecretNode2 = 43f;
    /// <summary>
    /// Checklist actor, found in DoInit and read by both the click and dialog-end handlers.
    /// </summary>
    private Lornevel.Story.Actor list;

    public SBB_MadameQ_BookInterview() {
    }

    protected override void DoInit() {
        list = GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.InterviewList);
        if (Lornevel.Story.ActorState.CompletedOnCheckList(list, Lornevel.Story.ActorId.MadameQ))
            return;
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange() {
        if (GameController.Story.QuestMan.GetQuest(QuestId.BA3_FindOutSecretLornevelTree).Assigned && !Lornevel.Story.ActorState.CompletedOnCheckList(list, Lornevel.Story.ActorId.MadameQ))
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args) {
        // Passes only when her dialog ended and the node is one of the two secret nodes.
        if (args.dialog != Actor.CurrentDialog)
            return;
        // Removed before the node test, so an end on any other node also needs a new click to
        // listen again.
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        if (args.node != toldSecretNode1 && args.node != toldSecretNode2)
            return;
        Actor.Highlighted = false;
        Lornevel.Story.ActorState.EnsureItemOnChecklist(list, Lornevel.Story.ActorId.MadameQ, args.ssr);
    }
}
