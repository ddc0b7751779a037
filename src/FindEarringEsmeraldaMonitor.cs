/*
 * Sets the quest markers on Esmeralda and Tarcis for the earring quest. StartMonitor registers
 * five handlers and computes the markers once on its own save request, which it then executes.
 * Each handler, when its message is relevant, funnels into InitQuestNavs, either with the
 * message's save request or with a fresh one that it executes right away. InitQuestNavs does
 * nothing until the nightmare-horses quest is completed. After that, it derives both markers from
 * quest completion, Esmeralda's mission dialog and whether the earring is in the backpack.
 */
using Lornevel;
using Lornevel.Story;

public class FindEarringEsmeraldaMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.BA4_FindEarringEsmeralda;

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);

        StateSaveRequest ssr = new StateSaveRequest();
        InitQuestNavs(ssr);
        ssr.Execute();
    }

    private void InitQuestNavs(StateSaveRequest ssr)
    {
        // Until that earlier quest is completed, neither marker is touched and both keep whatever
        // state they had.
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.BA3_HelpNightmareHorses))
        {
            return;
        }

        Actor esme = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Esmeralda);
        Actor tarcis = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Tarcis);

        // Once the earring quest is completed, both markers go inactive and both states are added
        // to the save request before returning.
        if (IsCompleted)
        {
            esme.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(esme.State);
            tarcis.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(tarcis.State);
            return;
        }

        // Esmeralda switches from quest giver to turn-in as soon as her earring mission dialog has
        // finished.
        esme.State.CurrentQuestStatus = GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_EsmeraldaGeeftMissieOorring)
            ? QuestNavInfo.QuestIconType.QuestTurnIn
            : QuestNavInfo.QuestIconType.QuestGiver;

        // Tarcis is the target only while the quest is assigned and the earring is not yet in the
        // backpack. Picking the earring up turns him inactive through OnBackpackChanged.
        if (GameController.Story.QuestMan.IsAssigned(AssociatedQuest) &&
            !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.EarringEsmeralda))
        {
            tarcis.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
        }
        else
        {
            tarcis.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int) AssociatedQuest)
        {
            InitQuestNavs(args.ssr);
        }
    }

    /// <summary>
    /// Backpack messages carry no save request, so one is created here and executed right after the
    /// markers are recomputed.
    /// </summary>
    private void OnBackpackChanged()
    {
        StateSaveRequest ssr = new StateSaveRequest();
        InitQuestNavs(ssr);
        ssr.Execute();
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int) AssociatedQuest)
        {
            InitQuestNavs(args.ssr);
        }
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Markers are recomputed only after one of these two dialogs ends; all other dialogs are
        // ignored.
        if (args.dialog == DialogNames.BA4_EsmeraldaGeeftMissieOorring ||
            args.dialog == DialogNames.BA2_TEnCIndienMinigameCompleted)
        {
            InitQuestNavs(args.ssr);
        }
    }

    private void OnCutsceneEnded(string cutsceneName)
    {
        // Compared against a literal cutscene name; any other cutscene leaves the markers alone.
        if (cutsceneName == "cutscene_boomenie_act3")
        {
            StateSaveRequest ssr = new StateSaveRequest();
            InitQuestNavs(ssr);
            ssr.Execute();
        }
    }
}
