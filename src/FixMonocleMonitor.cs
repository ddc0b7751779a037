/*
 * Monitors the monocle repair quest: it watches for the quest's assignment and completion, checks
 * whether the monocle actor is already restored, and keeps the gummi gel list in the backpack
 * while the quest runs. On start, the ingredient spawning, the completion check and the backpack
 * addition all go into one StateSaveRequest, which is executed once at the end. Each handler
 * removes its own listener after its quest matches, so it acts at most once. OnDestroy removes
 * both listeners in case that never happened.
 */
using Lornevel;
using Lornevel.Story;

public class FixMonocleMonitor : QuestMonitor
{
    public override bool IsCompleted
    {
        get
        {
            // Reads completion from the quest manager, so it reflects stored story progress rather
            // than anything this monitor keeps itself.
            return GameController.Story.QuestMan.IsCompleted(FixMonocleMonitor.AssociatedQuest);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Monocle };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.Monocle };
        }
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted
    {
        get
        {
            // A new array is built on every access, so a caller that changes the result cannot
            // affect later reads.
            return new ActorId[]
            {
                ActorId.ListGummiGel,
                ActorId.ArmBlueprint,
                ActorId.ArmWrong1,
                ActorId.ArmWrong2,
                ActorId.ArmWrong3,
                ActorId.ArmWrong4,
                ActorId.ArmWrong5,
                ActorId.ArmWrong6,
                ActorId.ArmWrong7
            };
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(this.OnQuestAssigned));
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
        QuestManager qm = GameController.Story.QuestMan;
        ActorManager am = GameController.Story.ActorMan;
        Storage storage = GameController.Story.Storage;
        ActorState monocleState = am.FindActorByObjectId(ActorId.Monocle).State;
        StateSaveRequest stateSaveRequest = new StateSaveRequest();
        // Both checks are needed: the quest must be assigned, and spawning must not already be on,
        // so restarting the monitor on a reload does not activate the same spawn twice.
        if (qm.IsAssigned(FixMonocleMonitor.AssociatedQuest) && !storage.IsItemSpawning(FixMonocleMonitor.StorageIngredient))
        {
            storage.ActivateItemSpawning(FixMonocleMonitor.StorageIngredient, stateSaveRequest);
        }
        // Runs on every start, so a monocle already restored to its default prefab and skin
        // completes the Helped condition as soon as the monitor starts.
        FixMonocleMonitor.CheckCompleted(monocleState, stateSaveRequest);
        // The list is given only while the quest is active and the backpack lacks it; the WhenNew
        // option is passed through to the add.
        if (qm.IsActive(FixMonocleMonitor.AssociatedQuest) && !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.ListGummiGel))
        {
            am.FindActorByObjectId(ActorId.ListGummiGel).AddToBackPack(stateSaveRequest, AddToBackpackAcquireOption.WhenNew);
        }
        // Executing once commits the spawning, the condition and the backpack change together.
        stateSaveRequest.Execute();
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(this.OnQuestAssigned));
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)FixMonocleMonitor.AssociatedQuest)
        {
            return;
        }
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(this.OnQuestAssigned));
        // Uses the save request carried by the assignment message, so the spawning is stored along
        // with the assignment itself.
        GameController.Story.Storage.ActivateItemSpawning(FixMonocleMonitor.StorageIngredient, args.ssr);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)FixMonocleMonitor.AssociatedQuest)
        {
            return;
        }
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
        ActorManager am = GameController.Story.ActorMan;
        ActorState actorState = am.FindActorByObjectId(ActorId.ListGummiGel).State;
        // After completion the list becomes discardable by hand; adding its state to args.ssr
        // stores that flag with the quest completion.
        actorState.DiscardByHandEnabled = true;
        args.ssr.Add(actorState, false);
    }

    /// <summary>
    /// The condition is completed only when both the prefab and the skin property equal the
    /// defaults from SBQ_Monocle_WaitingForFix; if either differs, nothing happens and req is left
    /// unchanged.
    /// </summary>
    public static void CheckCompleted(ActorState monocleState, StateSaveRequest req)
    {
        if (monocleState.Prefab == SBQ_Monocle_WaitingForFix.DefaultMonoclePrefab && monocleState.GetString(SkinChanger.SkinProperty) == SBQ_Monocle_WaitingForFix.DefaultSkinName)
        {
            GameController.Story.QuestMan.CompleteCondition(QuestId.QA1_FixMonocle, QuestConditions.QA1_FixMonocle.Helped, req);
        }
    }

    private static readonly QuestId AssociatedQuest = QuestId.QA1_FixMonocle;

    /// <summary>
    /// Item whose spawning in storage is tied to this quest being assigned.
    /// </summary>
    private static readonly ActorId StorageIngredient = ActorId.WhiteDust;
}
