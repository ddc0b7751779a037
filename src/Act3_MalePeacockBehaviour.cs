/*
 * Controls the peacock in the quest to paint it. While the quest is active it attaches a backpack
 * item target, and once the quest is completed it turns colourful, dances and switches one-liner
 * group. Using the picked item removes it from the backpack and starts the use dialog after the
 * save. Ending that dialog completes the quest condition and refreshes the state after the save.
 * Message listeners follow the component's enable and disable.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class Act3_MalePeacockBehaviour : StoryBehaviour
{
    private BackpackItemTarget target;

    protected override void DoInit()
    {
        actorOneliners.enabled = true;
        UpdateState();
    }

    private void OnEnable()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestFinished);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestFinished);
    }

    private void UpdateState()
    {
        var qm = GameController.Story.QuestMan;
        // The target == null check stops a second BackpackItemTarget from being added on repeated
        // calls.
        if (qm.IsActive(QuestId.DA3_PaintPeacock) && target == null)
        {
            target = gameObject.AddComponent<BackpackItemTarget>();
            target.Init(Info.UseIconAnchor, 286);
            target.showIconDistance = 6.0f;
        }
        if (qm.IsCompleted(QuestId.DA3_PaintPeacock))
        {
            gameObject.GetComponent<PeacockColorizer>().SetColorfull();
            gameObject.GetComponent<Animator>().SetTrigger("Dancing");
            // Once painted, the actor's one-liner group is switched to 1.
            Actor.State.OnelinerGroup = 1;
        }
        else
        {
            gameObject.GetComponent<PeacockColorizer>().SetGray();
        }
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        // The dialog start and the target removal wait for the save callback. Resetting target to
        // null lets UpdateState add a new target later if the quest is still active.
        ipp.ssr.AddCallback(result => {
            GameController.Story.StartDialog(DialogNames.DA3_UseIconRegenboogverf);
            Destroy(target);
            target = null;
        });
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA3_UseIconRegenboogverf)
        {
            var dierieState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);
            // The target icon is removed only when it is present.
            if (dierieState.HasQuestNavIcon(QuestId.DA3_PaintPeacock, QuestNavInfo.QuestIconType.QuestTarget))
            {
                dierieState.RemoveQuestNavIcon(QuestId.DA3_PaintPeacock, QuestNavInfo.QuestIconType.QuestTarget, "navpoint32");
            }
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA3_PaintPeacock, QuestConditions.DA3_PaintPeacock.PaintedPeacock, args.ssr);
            // UpdateState runs in the save callback, after the condition completion has been
            // saved.
            args.ssr.AddCallback(result =>
            {
                UpdateState();
            });
        }
        else
        {
            // The ending of any other dialog refreshes the state at once.
            UpdateState();
        }
    }

    private void OnQuestFinished(QuestMessageArgs args)
    {
        UpdateState();
    }
}
