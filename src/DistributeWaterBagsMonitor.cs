/*
 * Assignable after the fire hoop and stage quest completes, with Max as giver and Koesh as target
 * until Koesh's dark-side dialog has finished. While started, each quest update or completion
 * message is checked against a fixed table of conditions. Each condition that is completed marks
 * its animal on the delivery list in the backpack, and the change is added to the message's save
 * request.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Directs the actor to give the quest
/// </summary>
public class DistributeWaterBagsMonitor : QuestMonitor
{
    /// <summary>
    /// Maps each delivery condition to the actor ticked on the checklist; adding an animal needs
    /// only a new entry here.
    /// </summary>
    private static readonly Dictionary<string, ActorId> QuestConditionsAndActors = new Dictionary<string, ActorId>
    {
        {QuestConditions.PA4_DistributeWaterBags.Hippo, ActorId.CircusHippo},
        {QuestConditions.PA4_DistributeWaterBags.Lion, ActorId.LuckyLion},
        {QuestConditions.PA4_DistributeWaterBags.Mouse, ActorId.CircusMouseTwo},
        {QuestConditions.PA4_DistributeWaterBags.Horse, ActorId.HorseVictoria},
        {QuestConditions.PA4_DistributeWaterBags.Bear, ActorId.BearMassis},
        {QuestConditions.PA4_DistributeWaterBags.Ape, ActorId.ApeOlek},
        {QuestConditions.PA4_DistributeWaterBags.Max, ActorId.Max},
        {QuestConditions.PA4_DistributeWaterBags.BlackPanther, ActorId.BlackPantherOmar}
    };

    public override bool IsAssignable => QuestMan.IsCompleted(QuestId.PA4_MakeFireHoopAndStage);

    public override ActorId[] Givers => new[] {ActorId.Max};

    public override ActorId[] Targets => GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_KoeshTalksDarkSide)
        ? EmptyActorIdList
        : new[] {ActorId.CamelKoesh};

    public override ActorId[] DiscardableItemsOnQuestCompleted => new[] {ActorId.WaterDeliveryList};

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        // Completion uses the same handler, so a message that reports completion instead of an
        // update still refreshes the checklist.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }

    public void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }

    private void OnQuestUpdated(QuestMessageArgs args)
    {
        // With no delivery list in the backpack, the message is ignored.
        var actor = GameController.Story.BackPack.GetFirstActorByObjectId(ActorId.WaterDeliveryList);

        if (actor != null)
        {
            // Every message rechecks all entries, not only the newly completed one.
            foreach (var kvp in QuestConditionsAndActors)
            {
                // The condition is read from the quest carried by the message.
                if (args.quest.HasCompletedCondition(kvp.Key))
                    ActorState.EnsureItemOnChecklist(actor, kvp.Value, args.ssr);
            }
        }
    }
}
