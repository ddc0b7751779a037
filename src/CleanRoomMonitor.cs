/*
 * Drives the room-cleaning quest, which becomes assignable after a given dialog finishes; its only
 * target is the rubble pile until that pile is picked up. Listening happens in two stages. Before
 * assignment, the monitor waits for the QuestAssigned message of this quest and then swaps to
 * BackPackChanged. On each backpack change, it completes the Cleaned condition once the pile is
 * picked up and the backpack holds no garbage items.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class CleanRoomMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.QA1_CleanRoom;

    public CleanRoomMonitor()
    {
    }

    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA1_KosmonHerinneringDraakjeEnMotorondelen);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.MadameQ };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            Actor pile = GameController.Story.ActorMan.FindActorByObjectId(ActorId.QRubblePile);
            // Once the pile's picked-up flag is set, the quest has no target left, so the shared
            // empty list is returned instead of the pile.
            return pile.State.GetBool(SBQ_QRubblePile.PickedUpProperty) ? EmptyActorIdList : new ActorId[] { ActorId.QRubblePile };
        }
    }

    public override void StartMonitor()
    {
        if (GameController.Story.QuestMan.IsAssigned(AssociatedQuest))
        {
            Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
        }
        else
        {
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        }
    }

    protected void OnDestroy()
    {
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
            Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
        }
    }

    private void CheckQuestCompletion()
    {
        if (!(GameController.Story.ActorMan.FindActorByObjectId(ActorId.QRubblePile).State.GetBool(SBQ_QRubblePile.PickedUpProperty)))
        {
            return;
        }

        if (!GameController.Story.BackPack.ContainsGarbageItems)
        {
            StateSaveRequest ssr = new StateSaveRequest();
            GameController.Story.QuestMan.CompleteCondition(AssociatedQuest, QuestConditions.QA1_CleanRoom.Cleaned, ssr);
            // The backpack listener is removed only in the save request's callback, after the
            // condition has been recorded into it.
            ssr.Execute(r => Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged));
        }
    }

    private void OnBackpackChanged()
    {
        CheckQuestCompletion();
    }
}
