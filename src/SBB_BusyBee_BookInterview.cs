/*
 * Runs the busy bee's part of the interview checklist. DoInit looks up the checklist actor and
 * highlights the bee while it is still unticked. A click starts the bee's dialog and, if the quest
 * is assigned and the bee is unticked, listens for the dialog's end. OnDialogFinished then ticks
 * the bee, clears the highlight and unsubscribes.
 */
using Lornevel;
using Lornevel.Story;
 
public class SBB_BusyBee_BookInterview : StoryBehaviour
{
    private Actor list;
    private float toldSecretNode = 21;
 
    protected override void DoInit()
    {
        list = GameController.Story.ActorMan.FindActorByObjectId(ActorId.InterviewList);
        if (!ActorState.CompletedOnCheckList(list, ActorId.BusyBee))
        {
            Actor.Highlighted = true;
        }
    }
    
    protected override void OnClickInRange()
    {
        Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.BA3_FindOutSecretLornevelTree);
        if (quest.Assigned && !ActorState.CompletedOnCheckList(list, ActorId.BusyBee))
        {
            // The listener is removed only once node 21 is reached, so a dialog that ends
            // elsewhere leaves it attached.
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        }
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }
 
    private void OnDialogFinished(DialogMessageArgs args)
    {
        // The condition passes only if the dialog matches and the node is 21, so a different
        // dialog ending on node 21 does not tick the bee off.
        if (args.dialog != Actor.CurrentDialog || args.node != toldSecretNode)
        {
            return;
        }
        Actor.Highlighted = false;
  
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        ActorState.EnsureItemOnChecklist(list, ActorId.BusyBee, args.ssr);
    }      
}
