/*
 * Click behaviour for Speurneus as gatekeeper in act 4: he sits sick and highlighted, clicking
 * starts his current dialog, and the ending of that dialog decides whether act 4 closes. An ending
 * on node 15 or 16 marks act 4 finished and completes the find-Speurneus quest condition. It then
 * plays the act 4 cutscene from a callback on the dialog's save request.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Speurneus_GateKeeperAct4 : StoryBehaviour
{
    protected override void DoInit()
    {
        Actor.Highlighted = true;
		animator.SetTrigger("SittingSick");
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // DialogEnded fires for every dialog, so other dialogs are ignored and the listener stays
        // subscribed until this one ends.
        if (args.dialog != Actor.State.CurrentDialog)
        {
            return;
        }

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Actor.Highlighted = false;

        if (args.node == 15 || args.node == 16)
        {
            GameController.Story.SetActFinished(4, args.ssr);
            GameController.Story.QuestMan.CompleteCondition(QuestId.BA4_FindSpeurneusBack, QuestConditions.BA4_FindSpeurneusBack.FoundBackSpeurneus, args.ssr);

            // The cutscene and the loader check run from the callback added to args.ssr rather
            // than right away, after the act and quest changes above were put on that same
            // request.
            args.ssr.AddCallback((result) =>
            {
                UIController.StartCutscene("cutscene_boomenie_act4", GlobalNames.KosmonOfficeSceneName, "FamousGrandfather2Spawn", false);
                Actor.ForceLoaderCheck();
            });
        }
    }
}
