/*
 * Drives the red entrance quest through dialogs instead of giver and target lists, and keeps the
 * QBee leader's quest icon in step. StartMonitor sets the icon once and saves it. The end of the
 * mission dialog assigns the quest, and the end of the red paint use dialog completes the opened
 * condition. Completion then sets the icon to inactive. Listeners are attached in Awake and
 * removed in OnDestroy.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Directs the actor to give the quest
/// </summary>
public class OpenRedEntranceMonitor : QuestMonitor
{
    public override bool IsCompleted => GameController.Story.QuestMan.IsCompleted(QuestId.DA5_OpenRedEntrance);

    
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
        StateSaveRequest ssr = new StateSaveRequest();
        InitQuestNavs(ssr);
        ssr.Execute();
    }

    /// <summary>
    /// The icon is set only after the mystery stone memo quest completes and before this quest
    /// does. A missing QBee actor leaves it unchanged.
    /// </summary>
    private void InitQuestNavs(StateSaveRequest ssr)
    {
        var qm = GameController.Story.QuestMan;
        var am = GameController.Story.ActorMan;
            
        
        if (!qm.IsCompleted(QuestId.DA4_MemoMysteryStone)) 
            return; //nothing to do, we can't even talk to QBee leader
        
        if (qm.IsCompleted(QuestId.DA5_OpenRedEntrance)) 
            return;

        //set QB
        Actor qbee = am.GetActorByStateId(InstanceIds.QBeeLeader);
        if (qbee == null)
            return;

        // Example: memo done and red quest assigned but not completed gives the Quest icon; memo
        // done and not assigned gives Greeting.
        qbee.State.CurrentQuestStatus = qm.IsAssigned(QuestId.DA5_OpenRedEntrance) ? QuestNavInfo.QuestIconType.Quest : QuestNavInfo.QuestIconType.Greeting;
        ssr.Add(qbee.State);
    }


    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA5_OpperbijnaatjeGeeftMissieRood)
        {
            GameController.Story.QuestMan.AssignQuest(QuestId.DA5_OpenRedEntrance, args.ssr);
            
            // Recomputes the icon into the same save request right after assigning.
            InitQuestNavs(args.ssr);
        }
        else if (args.dialog == DialogNames.DA5_UseIconRodeVerf && !GameController.Story.QuestMan.IsCompleted(QuestId.DA5_OpenRedEntrance))
        {
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA5_OpenRedEntrance, QuestConditions.DA5_OpenRedEntrance.OpenedRedEntrance, args.ssr);
        }
    }


    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Completion messages for all quests arrive here; only this quest resets the icon.
        if (args.quest.Id != (int)QuestId.DA5_OpenRedEntrance) 
            return;
        
        Actor qbee = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.QBeeLeader);
        if (qbee != null)
        {
            qbee.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            //is already saved, don't need to add.
        }
    }
    
    
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)QuestId.DA5_OpenRedEntrance) 
            return;

        //makes sure we show the icon for a bit longer when he gives the quest
        InitQuestNavs(args.ssr);
    }
}
