/*
 * Sets the quest-nav icon on the unicorn actor for BA2_MakeUnicornVisible from act 2 on. It does
 * this at start and whenever this quest is assigned or completed, each time through the save
 * request in play.
 */
using Lornevel;
using Lornevel.Story;

public class MakeUnicornVisibleMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.BA2_MakeUnicornVisible;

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

        StateSaveRequest ssr = new StateSaveRequest();
        InitQuestNavs(ssr);
        ssr.Execute();
    }

    void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void InitQuestNavs(StateSaveRequest ssr)
    {
        // In act 1 and earlier, the icon is left as it is.
        if (GameController.Story.CurrentAct <= 1)
        {
            return;
        }

        ActorManager actMan = GameController.Story.ActorMan;
        Actor actor = actMan.FindActorByObjectId(ActorId.Unicorn);
        if (IsCompleted)
        {
            actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            // The completed state is added to the request, so the Inactive icon is saved.
            ssr.Add(actor.State);
        }
        else
        {
            DialogManager dMan = GameController.Story.DialogMan;

            Actor bookActor = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.BookInTheHorn);
            // QuestTarget only when the book state's bookread flag is true and the unicorn's
            // mission dialog has finished. Any other combination gives Inactive.
            actor.State.CurrentQuestStatus = bookActor.State.GetBool("bookread") ? 
				dMan.IsDialogFinished(DialogNames.BA2_EenhoornGeeftMissie) ? QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.Inactive : 
                QuestNavInfo.QuestIconType.Inactive; 
        }
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            InitQuestNavs(args.ssr);
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            InitQuestNavs(args.ssr);
        }
    }
}
