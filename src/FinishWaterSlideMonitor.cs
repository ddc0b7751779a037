/*
 * Manages the SadMonkey nav icon for DA5_FinishWaterSlide, the quest that follows DA5_FindPIN.
 * Listeners set up in Awake and removed in OnDestroy assign the quest when DA5_PinguinGeeftMissie
 * ends and mark SadMonkey as quest giver once DA5_FindPIN completes. The icon is rebuilt on start
 * and whenever this quest is assigned.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Monitors the DA5_FinishWaterSlide quest progress by listening for messages and updating state when the quest is completed, 
/// initializes quest navigation through SadMonkey, assigns the quest when DA5_PinguinGeeftMissie dialog ended.
/// </summary>
public class FinishWaterSlideMonitor : QuestMonitor
{
    public FinishWaterSlideMonitor()
    {
    }

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FinishWaterSlide); }
    }

    private void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    public override void StartMonitor()
    {
        InitQuestNavs();
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        // Uses the dialog's save request, so the assignment is stored together with the dialog
        // ending.
        if (args.dialog == DialogNames.DA5_PinguinGeeftMissie)
            GameController.Story.QuestMan.AssignQuest(QuestId.DA5_FinishWaterSlide, args.ssr);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Reacts to the prerequisite quest, not its own: finishing DA5_FindPIN is what makes
        // SadMonkey offer this quest.
        if (args.quest.Id == (int)QuestId.DA5_FindPIN)
        {
            Actor sadMonkey = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.SadMonkey);

            sadMonkey.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
        }
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.DA5_FinishWaterSlide)
            InitQuestNavs();
    }

    private void InitQuestNavs()
    {
        ActorManager amgn = GameController.Story.ActorMan;
        DialogManager dman = GameController.Story.DialogMan;
        QuestManager qman = GameController.Story.QuestMan;

        // Both guards must pass, with the prerequisite done and this quest still open; otherwise
        // the icon is left untouched.
        if (!qman.IsCompleted(QuestId.DA5_FindPIN)) 
            return;

        if (qman.IsCompleted(QuestId.DA5_FinishWaterSlide))
            return;

        Actor sadMonk = amgn.GetActorByStateId(InstanceIds.SadMonkey);
        // SadMonkey is QuestGiver until the mission dialog has finished and QuestTarget
        // afterwards. Example: FindPIN complete and dialog not yet played gives QuestGiver.
        sadMonk.State.CurrentQuestStatus = dman.IsDialogFinished(DialogNames.DA5_PinguinGeeftMissie) ?
                QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.QuestGiver;

    }
}
