/*
 * Keeps the quest-nav icon on Esmeralda in step with the repair shop quest and marks the Opklimmus
 * actors as discardable once the quest is done. StartMonitor subscribes to quest completion, quest
 * assignment and cutscene end, then sets the icon at once. Assignment and the Act 1 cutscene
 * recompute the icon through InitQuestNavs. Completion clears the icon and adds the changed
 * Opklimmus states to the save request carried in the message.
 */
using Lornevel;
using Lornevel.Story;
using System.Linq;

/// <summary>
/// Monitor for the repair shop quest; used to manage the quest navs for the associated objects.
/// </summary>
public class RepairShopEsmeraldaMonitor : QuestMonitor
{
    /// <summary>
    /// The associated quest.
    /// </summary>
    static readonly QuestId AssociatedQuest = QuestId.BA2_RepairShopEsmeralda;
    public RepairShopEsmeraldaMonitor() : base() { }
    /// <summary>
    /// True when the player has spoken to Esmeralda after she gave the quest.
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
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneFinished);
        InitQuestNavs();
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneFinished);
    }

    private void OnCutsceneFinished(string cutscene)
    {
        // Only this cutscene triggers a refresh; the loader check on the Esmeralda actor found by
        // object id is forced after her status is set.
        if (cutscene == GlobalNames.BoomenieAct1CutsceneName)
        {
            InitQuestNavs();
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.Esmeralda).ForceLoaderCheck();
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            var esmeralda = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Esmeralda);
            esmeralda.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            // ToArray takes a snapshot of the found actors before their states change. Each
            // changed state is added to the message's save request instead of being saved here.
            foreach (var s in GameController.Story.ActorMan.FindActorsByObjectId(ActorId.Opklimmus).ToArray())
            {
                s.State.DiscardByHandEnabled = true;
                args.ssr.Add(s.State, false);
            }
        }
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            InitQuestNavs();
        }
    }

    private void InitQuestNavs()
    {
        // Nothing changes in Act 1 or once the quest is complete. Example: in Act 2 with the quest
        // open, Esmeralda shows QuestGiver until the dialog where she gives the task has finished,
        // then QuestTarget.
        if (GameController.Story.CurrentAct == 1)
            return;
        var questManager = GameController.Story.QuestMan;
        if (questManager.IsCompleted(AssociatedQuest))
            return;
        ActorManager actorManager = GameController.Story.ActorMan;
        DialogManager dialogManager = GameController.Story.DialogMan;
        Actor esmeralda = actorManager.GetActorByStateId(InstanceIds.Esmeralda);
        esmeralda.State.CurrentQuestStatus = dialogManager.IsDialogFinished(DialogNames.BA2_EsmeraldaGeeftMissieWinkel) ?
            QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.QuestGiver;
    }
}
