/*
 * Assigns BA3_FindOutSecretLornevelTree. The actor stays highlighted until the quest is assigned.
 * The end of its current dialog removes the highlight, then queues the InterviewList actor into
 * the backpack and the quest assignment on the dialog's save request.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBB_Schrijfwijze_GiveMissionInterview : StoryBehaviour
{
    protected override void DoInit()
    {
        Actor.Highlighted = !GameController.Story.QuestMan.IsAssigned(QuestId.BA3_FindOutSecretLornevelTree);
    }

    protected override void OnClickInRange()
    {
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA3_FindOutSecretLornevelTree))
        {
            // The listener is added only before assignment, so replays after that grant nothing.
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        }

        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.State.CurrentDialog)
        {
            return;
        }

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Actor.Highlighted = false;

        Actor interviewlist = GameController.Story.ActorMan.GetActorByStateId("InterviewList");
        interviewlist.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);

        GameController.Story.QuestMan.AssignQuest(QuestId.BA3_FindOutSecretLornevelTree, args.ssr, null);
    }
}
