/*
 * Sets the quest icons of Snorduif and MadameQ for BA4_BringBackLostBooks once
 * BA4_OilHandlebarsKwiet is completed and BA4_FindSpeurneusBack is assigned. StartMonitor
 * subscribes to quest completion, quest assignment and dialog endings, then applies the icons
 * once. Each handler reapplies them only for the one quest or dialog that affects them.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class BringBackLostBooksMonitor : QuestMonitor
{
    public BringBackLostBooksMonitor()
    {
    }

    public override bool IsCompleted
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.BA4_BringBackLostBooks);
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        InitQuestNavs();
    }


    /// <summary>
    /// Both prerequisites must hold, so either quest event can be the one that unlocks the icons.
    /// Each actor turns inactive once its own book dialog has finished. Before that, Snorduif is a
    /// giver and MadameQ a target.
    /// </summary>
    private void InitQuestNavs()
    {
        if (QuestMan.IsCompleted(QuestId.BA4_OilHandlebarsKwiet) && QuestMan.IsAssigned(QuestId.BA4_FindSpeurneusBack))
        {
            Actor snorduif = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Snorduif);
            Actor mq = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MadameQ);

            snorduif.State.CurrentQuestStatus =
                GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_SnorduifBoekenBiblia)
                    ? QuestNavInfo.QuestIconType.Inactive
                    : QuestNavInfo.QuestIconType.QuestGiver;
            mq.State.CurrentQuestStatus =
                GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_MQBoekenBiblia)
                    ? QuestNavInfo.QuestIconType.Inactive
                    : QuestNavInfo.QuestIconType.QuestTarget;
        }
    }


    /// <summary>
    /// Unregisters the same three handlers StartMonitor added.
    /// </summary>
    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);

    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.BA4_SnorduifBoekenBiblia || args.dialog == DialogNames.BA4_MQBoekenBiblia)
            InitQuestNavs();
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int) QuestId.BA4_OilHandlebarsKwiet)
            InitQuestNavs();
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int) QuestId.BA4_FindSpeurneusBack)
            InitQuestNavs();
    }
}
