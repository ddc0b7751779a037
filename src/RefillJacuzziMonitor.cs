/*
 * Forces loader checks on actors when the jacuzzi quest is assigned and when it completes, instead
 * of tracking a checklist. StartMonitor adds each quest listener only if that event has not
 * already happened. Each handler removes its own listener after seeing the jacuzzi quest, so later
 * messages are no longer handled.
 */
using Lornevel;
using Lornevel.Story;

public class RefillJacuzziMonitor : QuestMonitor
{
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    /// <summary>
    /// The second test keeps the quest offerable after the pincode letter has left the backpack,
    /// once the letter quest is completed.
    /// </summary>
    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.PincodeLetter)
                || GameController.Story.QuestMan.IsCompleted(QuestId.VA3_GetLetter);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Sibold };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.Sibold };
        }
    }

    private static readonly QuestId AssociatedQuest = QuestId.VA3_RefillJacuzzi;

    public override void StartMonitor()
    {
        // Uses the quest id written out in full, the same value as AssociatedQuest.
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.VA3_RefillJacuzzi))
        {
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(OnQuestAssigned));
        }
        if (!GameController.Story.QuestMan.IsCompleted(AssociatedQuest))
        {
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(OnQuestCompleted));
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(this.OnQuestAssigned));
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(OnQuestCompleted));
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(this.OnQuestAssigned));
            // Assignment refreshes the jacuzzi actor through its loader check; completion below
            // refreshes Sibold.
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.Jacuzzi).ForceLoaderCheck();
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.Sibold).ForceLoaderCheck();
        }
    }
}
