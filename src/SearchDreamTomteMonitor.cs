using Lornevel;
using Lornevel.Story;

/// <summary>
/// Monitor for the quest to search the dream tomte; used to manage the quest navs for the associated objects.
/// </summary>
public class SearchDreamTomteMonitor : QuestMonitor
{
    /// <summary>
    /// The associated quest.
    /// </summary>
    static readonly QuestId AssociatedQuest = QuestId.BA1_SearchDreamTomte;
    public SearchDreamTomteMonitor() : base() { }
    /// <summary>
    /// True when the player has searched the dream tomte after the quest was given.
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
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        QuestManager questManager = GameController.Story.QuestMan;
        // If the quest is already assigned, only Napea's marker needs restoring.
        if (questManager.IsAssigned(AssociatedQuest))
        {
            Actor napea = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Napea);
            napea.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
        }
        else if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA1_TomteUseIconPaddenstoelen))
        {
            //Automatically give the quest, when the player has already heard Tomte's dialog
            var ssr = new StateSaveRequest();
            // No callback is passed; the assignment still raises QuestAssigned, which
            // OnQuestAssigned handles because it was registered just above.
            questManager.AssignQuest(AssociatedQuest, ssr, null);
            ssr.Execute();
        }
    }
    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            var actorManager = GameController.Story.ActorMan;
            var tomte = actorManager.GetActorByStateId(InstanceIds.Tomte);
            tomte.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            var napea = actorManager.GetActorByStateId(InstanceIds.Napea);
            napea.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
            // Assignment happens once, so the listener unsubscribes itself after handling it.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            var napea = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Napea);
            napea.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        }
    }
}
