/*
 * Completes the monitored quest's Found condition once ActorId.KeyOriginGate is in the backpack,
 * whether it is already held at start or collected later, and works out which actors the quest
 * currently points to. StartMonitor chooses between completing at once with its own save request
 * and listening for ItemCollected. When the monitored quest completes, the five wrong keys become
 * discardable by hand, and their states are added to that completion's save request.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;

public class FindKeyOriginGateMonitor : QuestMonitor {

    /// <summary>
    /// Instance ids, not ActorIds, are resolved with ActorMan.GetActorByStateId when the quest
    /// completes. The list is static, so every instance of this monitor shares it.
    /// </summary>
    private static readonly List<string> WrongKeys = new List<string> {
        InstanceIds.WrongKeyOne,
        InstanceIds.WrongKeyTwo,
        InstanceIds.WrongKeyThree,
        InstanceIds.WrongKeyFour,
        InstanceIds.WrongKeyFive,
    };

    public override bool IsAssignable => QuestMan.IsCompleted(QuestId.PA4_FindEntranceOrigin);

    public override ActorId[] Givers => new[] { ActorId.Spybond };

    /// <summary>
    /// Spybond is always first, and at most one more actor is added. For example, if the bear
    /// dialog is finished but the gatekeeper already went to sleep, the timelock dialog is done and
    /// the key is not carried, the result is { Spybond, Morten }.
    /// </summary>
    public override ActorId[] Targets {
        get {
            List<ActorId> targets = new List<ActorId> { ActorId.Spybond };

            if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_BearMassisUseIconWaterbag)
                && !SBP_BearMassis_Gatekeeper.WentToSleep) {
                targets.Add(ActorId.BearMassis);
            } else {
                BackPack backPack = GameController.Story.BackPack;
                DialogManager dialogManager = GameController.Story.DialogMan;
                if (dialogManager.IsDialogFinished(DialogNames.PA4_SpeurneusTimelock_Done)) {
                    if (!backPack.ContainsActorByObjectId(ActorId.KeyOriginGate)) {
                        targets.Add(ActorId.Morten);
                    }
                } else if (dialogManager.IsDialogFinished(DialogNames.PA4_SpybondFeedbackKeyOriginGate)
                           && !dialogManager.IsDialogFinished(DialogNames.PA4_SpeurneusTimelock_Done)) {
                    targets.Add(ActorId.Speurneus);
                }
            }

            return targets.ToArray();
        }
    }

    public override void StartMonitor() {
        // With the key already held, the condition is completed here. The fresh save request has
        // to be executed explicitly because no message supplies one.
        if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.KeyOriginGate)) {
            StateSaveRequest ssr = new StateSaveRequest();
            CompleteQuest(ssr);
            ssr.Execute();
        } else {
            Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
        }

        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy() {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnItemCollected(ActorMessageArgs args) {
        if (args.actor.ActorId == ActorId.KeyOriginGate) {
            CompleteQuest(args.ssr);
        }
    }

    private void CompleteQuest(StateSaveRequest ssr) {
        MonitoredQuest.CompleteCondition(QuestConditions.PA4_FindKeyOriginGate.Found, ssr);
    }

    private void OnQuestCompleted(QuestMessageArgs args) {
        // Only completion of the monitored quest unlocks the wrong keys. Completions of other
        // quests pass through untouched.
        if (args.quest.Id == MonitoredQuest.Id) {
            foreach (string id in WrongKeys) {
                Actor actor = GameController.Story.ActorMan.GetActorByStateId(id);
                actor.State.DiscardByHandEnabled = true;
                args.ssr.Add(actor.State, false);
            }
        }
    }
}
