/*
 * Sets up a story actor whose click dialog is chosen at init from the monkey recipe quest state,
 * and which accepts backpack items through a target while the repay quest is active. A picked item
 * is removed from the backpack, quest listeners are added, and the next numbered pie condition is
 * completed. The next repay quest message removes the listeners, starts the use-icon dialog and,
 * once the quest is completed, finishes repayment and destroys the target.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBD_HapHamster_ToTheClassroom : StoryBehaviour
{
    private BackpackItemTarget itemTarget;

    protected override void DoInit()
    {
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA1_FindMonkeyRecipe))
        {
            // Dialog depends on whether the monkey recipe quest is completed; it is chosen once at
            // init.
            Actor.State.CurrentDialog = DialogNames.DA1M1_2_WatLustenApenHap;
        }
        else
        {
            Actor.State.CurrentDialog = DialogNames.DA1M1_3_2_HapZaklampVoorraad;
        }
        if (GameController.Story.QuestMan.IsActive(QuestId.DA1_RepayHap))
        {
            // Same pie repayment flow as the pepper behaviour, but without forcing a loader check
            // on completion.
            itemTarget = gameObject.AddComponent<BackpackItemTarget>();
            itemTarget.Init(this.transform.FindChildRecursively("UseIconAnchor"), ActorId.Pie);
        }

        Actor.Highlighted = true;
        this.animator.SetTrigger("IdleStill");
    }

    protected override void OnClickInRange()
    {
        GameController.Story.StartDialog(Actor.State.CurrentDialog);
    }

    void OnItemPicked(ItemPickedParams ipp)
    {
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        // Subscribing before completing the condition lets any quest message sent during that call
        // reach OnQuestUpdated.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);

        // Condition names run pie1, pie2 and up, from the completed count plus one.
        int nr = GameController.Story.QuestMan.GetQuest(QuestId.DA1_RepayHap).NbCompletedConditions + 1;
        GameController.Story.QuestMan.CompleteCondition(QuestId.DA1_RepayHap, "pie" + nr, ipp.ssr);
    }

    void OnQuestUpdated(QuestMessageArgs args)
    {
        if (!(args.quest.Id == (int)QuestId.DA1_RepayHap))
        {
            return;
        }

        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);

        // This dialog starts on every repay quest message, whether or not the quest is completed.
        GameController.Story.StartDialog(DialogNames.DA1M1_3_1_1_AfrekenenHapUseIcon);
        if (args.quest.Completed)
        {
            var qm = GameController.Story.QuestMan;
            qm.CompleteCondition(QuestId.DA1_RepayHap, QuestConditions.DA1_RepayHap.RepayedHap, args.ssr);

            var sss = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.RefectoriumSceneName);
            sss.RemoveQuestNavIcon(QuestId.DA1_RepayHap, QuestNavInfo.QuestIconType.QuestTarget, "StoreroomSpawn");

            // Adding the scene state to the save request saves the icon removal together with the
            // condition change.
            args.ssr.Add(sss);

            Destroy(itemTarget);
        }
    }
}
