/*
 * Hands out BA3_CleanSeat and then waits for a bucket. The end of the current dialog removes the
 * highlight, adds a drop target and assigns the quest. Dropping a Bucket or WaterBucket destroys
 * the target and plays BA3_SchrijfwijzeGeeftMissieZeep, whose end asks for a loader check. A
 * single OnDialogFinished listener handles both dialogs; it is added before each dialog starts and
 * removed by the matching branch.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBB_Schrijfwijze_CleanCouch : StoryBehaviour
{
    private BackpackItemTarget target;

    protected override void DoInit()
    {
        // If the quest is already active, as when reloading, the drop target is restored here.
        if (GameController.Story.QuestMan.IsActive(QuestId.BA3_CleanSeat))
        {
            CreateTarget();
        }
        // The highlight stays on only until the current dialog has finished once.
        if (!GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog))
        {
            Actor.Highlighted = true;
        }
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void CreateTarget()
    {
        // Keeps a single target, because both DoInit and the dialog end call this method.
        if (target != null)
        {
            return;
        }
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.showIconDistance = 10.0f;
        // showIconDistance is set before Init; the target accepts either Bucket or WaterBucket.
        target.Init(Info.UseIconAnchor, new ActorId[] { ActorId.Bucket, ActorId.WaterBucket });
    }

    private void OnItemPicked(ItemPickedParams pickedParams)
    {
        Destroy(target);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(DialogNames.BA3_SchrijfwijzeGeeftMissieZeep);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == Actor.CurrentDialog)
        {
            Actions.PressedButtonAction("Schrijfwijze");
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            Actor.Highlighted = false;
            CreateTarget();
            GameController.Story.QuestMan.AssignQuest(QuestId.BA3_CleanSeat, args.ssr, null);
        }
        if (args.dialog == DialogNames.BA3_SchrijfwijzeGeeftMissieZeep)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            Actor.ForceLoaderCheck();
        }
    }
}
