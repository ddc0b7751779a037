/*
 * Drives the wrapped nibble pale quest from the backpack contents and from dialog. The quest
 * condition is completed whenever the backpack holds a wrapped gnawpale, which is checked at start
 * and on every backpack change. The knaagpaal dialog removes that item, and the easel's quest-nav
 * icon follows the quest state. StartMonitor collects the condition and the item removal in one
 * save request, which runs at the end.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;

/// <summary>
/// Monitor for the quest to wrap a nibble pale.
/// </summary>
public class WrapNibblePaleMonitor : QuestMonitor
{
    QuestId AssociatedQuest = QuestId.BA4_WrapNibblePale;
    public WrapNibblePaleMonitor() : base() { }
    /// <summary>
    /// True when the player has given the wrapped nibble pale to foster father squirrel.
    /// </summary>
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }
    public override void StartMonitor()
    {
        Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        var ssr = new StateSaveRequest();
        CheckBackpack(ssr);
        InitQuestNavs();
        //Remove the wrapped nibble pale after knaagpaal dialog
        if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_TEnCUseIconKnaagpaal))
        {
            RemoveWrappedGnawpale(ssr);
        }
        ssr.Execute();
    }
    private void OnDestroy()
    {
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }
    /// <summary>
    /// Initializes the quest navigation icons for this quest.
    /// </summary>
    private void InitQuestNavs()
    {
        // The gate is the assignment of BA4_MakeNibblePale, not of this quest. Past it, a
        // completed quest sets the easel Inactive and saves its state at once through
        // StateSaveRequest.SaveState. An active quest sets the easel to QuestTarget without
        // saving.
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA4_MakeNibblePale))
            return;
        Actor schildersezel = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Schildersezel);
        if (IsCompleted)
        {
            schildersezel.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            StateSaveRequest.SaveState(schildersezel.State);
        }
        if(GameController.Story.QuestMan.IsActive(AssociatedQuest))
        {
            schildersezel.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
        }
    }

    private void CheckBackpack(StateSaveRequest ssr)
    {
        if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.WrappedGnawpale))
        {
            // Runs on each backpack change while the item is held, so the same condition can be
            // completed repeatedly.
            GameController.Story.QuestMan.CompleteCondition(AssociatedQuest, QuestConditions.BA4_WrapNibblePale.WrappedNibblePale, ssr);
        }
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.BA4_TEnCUseIconKnaagpaal)
            return;
        RemoveWrappedGnawpale(args.ssr);
    }

    /// <summary>
    /// Does nothing when the backpack holds no wrapped gnawpale.
    /// </summary>
    private static void RemoveWrappedGnawpale(StateSaveRequest ssr)
    {
        // Only the first matching item is removed, and the removal is added to the given request.
        var gnawpale = GameController.Story.BackPack.GetFirstActorByObjectId(ActorId.WrappedGnawpale);
        if (gnawpale != null)
        {
            GameController.Story.BackPack.Remove(gnawpale.Id, ssr);
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            InitQuestNavs();
        }
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            InitQuestNavs();
        }
    }

    private void OnBackpackChanged()
    {
        var ssr = new StateSaveRequest();
        // Every backpack change, not only one involving the gnawpale, refreshes the icons and
        // rechecks the condition.
        InitQuestNavs();
        CheckBackpack(ssr);
        ssr.Execute();
    }
}
