/*
 * Runs the hamster's refectory story step. On init it highlights the actor, and while the repay
 * quest is active it attaches a backpack drop target that accepts the pie object. A click in range
 * starts the pepper dialog; reaching one node of that dialog gives the player a fresh fire-pepper
 * actor. Handing over a pie removes it and completes the next numbered pie condition. The handler
 * then waits for the quest's next update or completion message to play a follow-up dialog, and
 * once the quest is complete it clears the scene's nav icon, drops the target and rechecks the
 * loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBD_HapHamster_FlamingoIngredients : StoryBehaviour
{
    private static readonly string IdleAnimTrigger = "IdleStill";
    /// <summary>
    /// Node number of the pepper dialog that triggers the pepper hand-over, compared against the
    /// node reported when a dialog ends.
    /// </summary>
    private static readonly int FirePepersNode = 27;
    private static readonly int PieObjectId = 105;

    private BackpackItemTarget target;

    // Use this for initialization
    protected override void DoInit()
    {
        Actor.Highlighted = true;
        animator.SetTrigger(IdleAnimTrigger);

        // The drop target exists only when the repay quest is already active at init, so pies
        // cannot be handed over before that.
        if (GameController.Story.QuestMan.IsActive(QuestId.DA1_RepayHap))
        {
            var icon = this.transform.FindChildRecursively("UseIconAnchor");
            target = gameObject.AddComponent<BackpackItemTarget>();
            target.Init(icon, PieObjectId);
        }
    }

    protected override void OnClickInRange()
    {
        // A new subscription is added on every click; it is removed only when an ended dialog
        // matches the pepper dialog.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(DialogNames.DA3_VuurpepersHap);
    }
    
    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA3_VuurpepersHap)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        }

        if (args.node == FirePepersNode)
        {
            GivePepper(args.ssr);
        }
    }

    private void GivePepper(StateSaveRequest ssr)
    {
        var manager = GameController.Story.ActorMan;
        // Looks up the existing pepper actor and passes it to CreateNewActor, so the backpack
        // receives a new actor built from it rather than the found one.
        var pepper = manager.FindActorByObjectId(ActorId.FirePepper);
        pepper = manager.CreateNewActor(pepper);
        pepper.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);

        // Condition names are numbered from the current count: with 0 conditions done this
        // completes "pie1", with 2 done it completes "pie3".
        int nr = GameController.Story.QuestMan.GetQuest(QuestId.DA1_RepayHap).NbCompletedConditions + 1;
        GameController.Story.QuestMan.CompleteCondition(QuestId.DA1_RepayHap, "pie" + nr, ipp.ssr);
    }

    private void OnQuestUpdated(QuestMessageArgs args)
    {
        if (!(args.quest.Id == (int)QuestId.DA1_RepayHap))
        {
            return;
        }

        // Both subscriptions go after the first message about the repay quest, so later quest
        // messages cannot replay the dialog.
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);

        GameController.Story.StartDialog(DialogNames.DA1M1_3_1_1_AfrekenenHapUseIcon);
        // Only on completion is the final repay condition added and the nav icon removed; the
        // scene-state change rides on the same save request.
        if (args.quest.Completed)
        {
            var qm = GameController.Story.QuestMan;
            qm.CompleteCondition(QuestId.DA1_RepayHap, QuestConditions.DA1_RepayHap.RepayedHap, args.ssr);

            var sss = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.RefectoriumSceneName);
            sss.RemoveQuestNavIcon(QuestId.DA1_RepayHap, QuestNavInfo.QuestIconType.QuestTarget, "StoreroomSpawn");

            args.ssr.Add(sss);

            Destroy(target);
            // Makes the actor re-evaluate its loader, which can move it to the cooking spot now
            // that the quest is finished.
            Actor.ForceLoaderCheck();
        }
    }
}
