/*
 * Tracks BA1_GetThroatPills through Speurneus's icon and two kinds of progress: buying the
 * ThroatPills item clears Esmeralda's icon, and holding TinkleLine in the backpack when the
 * monitor starts completes the DeliveredPills condition. Speurneus is QuestGiver before
 * assignment, QuestTarget once assigned and Inactive after completion. The handlers for these
 * transitions remove their own listeners after acting once. StartMonitor sets the starting icon
 * from the quest's current status and then checks the backpack.
 */
using UnityEngine;
using Lornevel.Story;

/// <summary>
/// Gets a note from speurneus to esmeralda and delivers it
/// </summary>
public class GetThroatPillsMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.BA1_GetThroatPills;

    #region IS

    public GetThroatPillsMonitor ()
    {
    }

    #endregion IS

    #region Properties

    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    #endregion Properties

    #region Public Methods

    public override void StartMonitor ()
    {
        Lornevel.Story.ActorManager actorMgr = GameController.Story.ActorMan;
        QuestManager questMan = GameController.Story.QuestMan;

        Lornevel.Messenger.AddListener<Lornevel.Story.Actor>(Messages.ItemPurchased,
            OnItemPurchased);
        Lornevel.Messenger.AddListener<Lornevel.Story.QuestMessageArgs>(
            Messages.QuestCompleted, OnQuestCompleted);

        // Unassigned: Speurneus offers the quest and the assignment listener is added; assigned
        // but open: Speurneus is the target; completed: the icon is not set here.
        if (!questMan.IsAssigned(AssociatedQuest))
        {
            actorMgr.FindActorByObjectId(Lornevel.Story.ActorId.Speurneus).State
                .CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
            Lornevel.Messenger.AddListener<Lornevel.Story.QuestMessageArgs>(
                Messages.QuestAssigned, OnQuestAssigned);
        }
        else if (!IsCompleted)
        {
            actorMgr.FindActorByObjectId(Lornevel.Story.ActorId.Speurneus).State
                .CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
        }
        // The backpack is checked only here, at start; no handler calls this later.
        CheckQuestComplete();
    }

    #endregion Public Methods

    #region Private Methods

    /// <summary>
    /// Removes the three listeners, including QuestAssigned, which StartMonitor adds only when the
    /// quest is unassigned.
    /// </summary>
    private void OnDestroy ()
    {
        Lornevel.Messenger.RemoveListener<Lornevel.Story.QuestMessageArgs>(
            Messages.QuestCompleted, OnQuestCompleted);
        Lornevel.Messenger.RemoveListener<Lornevel.Story.Actor>(Messages.ItemPurchased,
            OnItemPurchased);
        Lornevel.Messenger.RemoveListener<Lornevel.Story.QuestMessageArgs>(
            Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnQuestCompleted (Lornevel.Story.QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            // The listener is removed before the icon change, so later completion messages are no
            // longer handled.
            Lornevel.Messenger.RemoveListener<Lornevel.Story.QuestMessageArgs>(
                            Messages.QuestCompleted, OnQuestCompleted);
            GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.Speurneus)
                .State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        }
    }

    private void OnItemPurchased (Lornevel.Story.Actor actor)
    {
        // Only a purchase of the ThroatPills item counts.
        if (actor.Id != InstanceIds.ThroatPills)
            return;

        Lornevel.Story.ActorState actorState = GameController.Story.ActorMan.GetActorByStateId(
            InstanceIds.Esmeralda).State;
        actorState.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        // Esmeralda's state is saved right away through the static SaveState rather than through a
        // request.
        StateSaveRequest.SaveState(actorState);
        Lornevel.Messenger.RemoveListener<Lornevel.Story.Actor>(Messages.ItemPurchased,
            OnItemPurchased);
    }

    private void OnQuestAssigned (Lornevel.Story.QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.Speurneus)
                .State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
            Lornevel.Messenger.RemoveListener<Lornevel.Story.QuestMessageArgs>(
               Messages.QuestAssigned, OnQuestAssigned);
        }
    }

    private void CheckQuestComplete ()
    {
        // Without TinkleLine in the backpack nothing changes.
        if (!GameController.Story.BackPack.ContainsActorByObjectId(
            Lornevel.Story.ActorId.TinkleLine))
        {
            return;
        }

        StateSaveRequest ssr = new StateSaveRequest();

        GameController.Story.QuestMan.CompleteCondition(AssociatedQuest,
                            QuestConditions.BA1_GetThroatPills.DeliveredPills, ssr);

        ssr.Execute();
    }

    #endregion Private Methods
}
