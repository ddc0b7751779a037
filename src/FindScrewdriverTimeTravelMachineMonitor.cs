/*
 * Drives the screwdriver quest from its own assignment and completion messages, using eight
 * screwdriver instances split into three static lists. On assignment, the two Esmeralda and two
 * Omnimaat screwdrivers are put up for sale in their shops. On completion, all eight become
 * discardable by hand. Both handlers write into the save request carried by the message, so their
 * changes are saved with the quest change.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class FindScrewdriverTimeTravelMachineMonitor : QuestMonitor {
    /// <summary>
    /// These four are never offered for sale. They are only made discardable when the quest
    /// completes.
    /// </summary>
    private static readonly List<string> screwdriversInScene = new List<string> {
        InstanceIds.ScrewdriverOne,
        InstanceIds.ScrewdriverTwo,
        InstanceIds.ScrewdriverThree,
        InstanceIds.ScrewdriverFour
    };

    private static readonly List<string> screwdriversAtEsmeralda = new List<string> {
        InstanceIds.ScrewdriverFive,
        InstanceIds.ScrewdriverSix
    };

    private static readonly List<string> screwdriversAtOmnimaat = new List<string> {
        InstanceIds.ScrewdriverSeven,
        InstanceIds.ScrewdriverTimeTravelMachine
    };

    /// <summary>
    /// Assignability depends on another quest, PA4_FindStoneOriginalFire, being assigned, not on
    /// this one's state.
    /// </summary>
    public override bool IsAssignable => QuestMan.IsAssigned(QuestId.PA4_FindStoneOriginalFire);

    public override ActorId[] Givers => new[] { ActorId.MadameQ };

    public override ActorId[] Targets => new[] { ActorId.MadameQ };

    public override void StartMonitor() {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy() {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    /// <summary>
    /// Messages for other quests are ignored. For the monitored one, each shop is fetched once and
    /// each of its two screwdrivers is resolved by state id and set for sale.
    /// </summary>
    private void OnQuestAssigned(QuestMessageArgs args) {
        if (args.quest.Id == MonitoredQuest.Id) {
            Shop shopEsmeralda = GameController.Story.ShopMan.GetShop(ShopId.Esmeralda);
            foreach (string id in screwdriversAtEsmeralda) {
                shopEsmeralda.SetForSale(GameController.Story.ActorMan.GetActorByStateId(id), args.ssr);
            }

            Shop shopOmnimaat = GameController.Story.ShopMan.GetShop(ShopId.Omnimaat);
            foreach (string id in screwdriversAtOmnimaat) {
                shopOmnimaat.SetForSale(GameController.Story.ActorMan.GetActorByStateId(id), args.ssr);
            }
        }
    }

    /// <summary>
    /// Runs over all three lists, so every screwdriver instance, whether in the scene or in a shop,
    /// ends up discardable.
    /// </summary>
    private void OnQuestCompleted(QuestMessageArgs args) {
        if (args.quest.Id == MonitoredQuest.Id) {
            foreach (string id in screwdriversInScene) {
                Actor actor = GameController.Story.ActorMan.GetActorByStateId(id);
                SetActorDiscardable(actor, args.ssr);
            }

            foreach (string id in screwdriversAtEsmeralda) {
                Actor actor = GameController.Story.ActorMan.GetActorByStateId(id);
                SetActorDiscardable(actor, args.ssr);
            }

            foreach (string id in screwdriversAtOmnimaat) {
                Actor actor = GameController.Story.ActorMan.GetActorByStateId(id);
                SetActorDiscardable(actor, args.ssr);
            }
        }
    }

    /// <summary>
    /// Shared by the three loops. The state is added to the request so the flag change travels with
    /// the completion.
    /// </summary>
    private void SetActorDiscardable(Actor actor, StateSaveRequest ssr) {
        actor.State.DiscardByHandEnabled = true;
        ssr.Add(actor.State, false);
    }
}
