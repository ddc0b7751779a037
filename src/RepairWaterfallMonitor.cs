/*
 * Sets the quest-nav icons on Napea and Tomte for the waterfall quest, and moves Korbin when the
 * quest completes. Every entry point funnels into InitQuestNavs with a save request. StartMonitor
 * and the Act 3 cutscene create and run their own request, while dialog end and quest completion
 * pass the one carried in their message. InitQuestNavs does nothing until the nightmare horses
 * quest is complete.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class RepairWaterfallMonitor : QuestMonitor
{
    /// <summary>
    /// The associated quest.
    /// </summary>
    static readonly QuestId AssociatedQuest = QuestId.BA4_RepairWaterfall;
    public RepairWaterfallMonitor() : base() { }
    /// <summary>
    /// True when the player has fulfilled the end goal of the quest, repairing the waterfall.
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
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        var ssr = new StateSaveRequest();
        InitQuestNavs(ssr);
        ssr.Execute();
    }
    private void InitQuestNavs(StateSaveRequest ssr)
    {
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.BA3_HelpNightmareHorses))
            return;
        Actor napea = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Napea);
        Actor tomte = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Tomte);
        // Both states are added to the save request only in this branch; the assignments below run
        // afterwards and replace these values.
        if (IsCompleted)
        {
            napea.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(napea.State, false);
            tomte.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(tomte.State, false);
        }
        // Napea shows QuestGiver until her mission dialog has finished. Tomte shows QuestGiver
        // only in between, after Napea's dialog and before his own clean-up dialog. Example: with
        // Napea's dialog finished and Tomte's not, Napea is Inactive and Tomte is QuestGiver.
        napea.State.CurrentQuestStatus = GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_NapeaGeeftMissieWaterval) ?
           QuestNavInfo.QuestIconType.Inactive : QuestNavInfo.QuestIconType.QuestGiver;
        tomte.State.CurrentQuestStatus = GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_NapeaGeeftMissieWaterval)
            && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_TomteGeeftMissieOpruimen) ?
           QuestNavInfo.QuestIconType.QuestGiver : QuestNavInfo.QuestIconType.Inactive;
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            InitQuestNavs(args.ssr);
            // Korbin is moved only while the moonstones quest is still open; the target position
            // comes from the scene object named "KorbinSpawn".
            if(!GameController.Story.QuestMan.IsCompleted(QuestId.BA2_FindMoonstones))
            {
                var korbin = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Korbin);
                korbin.ActorInstance.gameObject.transform.position = GameObject.Find("KorbinSpawn").transform.position;
            }
        }
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Only these two dialogs feed into the icon rules, so only they trigger a recompute.
        if (args.dialog == DialogNames.BA4_NapeaGeeftMissieWaterval || args.dialog == DialogNames.BA4_TomteGeeftMissieOpruimen)
        {
            InitQuestNavs(args.ssr);
        }
    }

    private void OnCutsceneEnded(string cutscene)
    {
        if (cutscene != GlobalNames.BoomenieAct3CutsceneName)
            return;
        var ssr = new StateSaveRequest();
        InitQuestNavs(ssr);
        ssr.Execute();
        // After the refresh, the loader check on Napea, found by object id, is forced.
        var actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Napea);
        actor.ForceLoaderCheck();
    }
}
