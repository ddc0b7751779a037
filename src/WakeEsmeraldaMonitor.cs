/*
 * Sets the quest-nav icons for the wake-Esmeralda quest on the butterflies and on Esmeralda.
 * InitQuestNavs runs at start and again each time the mission dialog ends. It picks the phase from
 * the quest state and subscribes only to the next message it needs, assignment or completion. Each
 * of those handlers updates the icons once and then unsubscribes itself, and OnDestroy removes all
 * three listeners whichever were added.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Monitor for the quest to wake esmeralda; used to manage the quest navs for the associated objects.
/// </summary>
public class WakeEsmeraldaMonitor : QuestMonitor
{
    /// <summary>
    /// The associated quest.
    /// </summary>
    static readonly QuestId AssociatedQuest = QuestId.BA1_WakeEsmeralda;
    public WakeEsmeraldaMonitor() : base() { }
    /// <summary>
    /// True when the player has found Esmeralda;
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
        InitQuestNavs();
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }
    /// <summary>
    /// Initializes the quest navigation icons for this quest.
    /// </summary>
    private void InitQuestNavs()
    {
        QuestManager questManager = GameController.Story.QuestMan;
        // Before assignment, the butterflies show QuestGiver once the mission dialog is done.
        // During the quest, Esmeralda shows QuestTarget under the same dialog condition. Once the
        // quest is complete, no icon is set and no listener is added.
        if (!questManager.IsAssigned(AssociatedQuest))
        {
            if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA1_SpeurneusGeeftMissie))
            {
                GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Butterflies).State.CurrentQuestStatus =
                    QuestNavInfo.QuestIconType.QuestGiver;
            }
            // The listener is added whether or not the dialog has finished, so a later assignment
            // still updates the icons.
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        }
        else if(!IsCompleted)
        {
            if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA1_SpeurneusGeeftMissie))
            {
                GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Esmeralda).State.CurrentQuestStatus =
                    QuestNavInfo.QuestIconType.QuestTarget;
            }
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        }
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            ActorManager actorManager = GameController.Story.ActorMan;
            Actor butterflies = actorManager.GetActorByStateId(InstanceIds.Butterflies);
            butterflies.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            Actor esmeralda = actorManager.GetActorByStateId(InstanceIds.Esmeralda);
            esmeralda.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
            // The handler unsubscribes after the first match, so later assignment messages are
            // ignored.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            Actor esmeralda = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Esmeralda);
            // On completion Esmeralda shows QuestGiver, not Inactive.
            esmeralda.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Only the mission dialog triggers a recompute, because both branches of InitQuestNavs
        // depend on that dialog having finished.
        if (args.dialog == DialogNames.BA1_SpeurneusGeeftMissie)
            InitQuestNavs();
    }
}
