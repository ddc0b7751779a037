/*
 * Keeps Korbin's nav icon in step with BA1_KorbinRemeberDream through listeners that StartMonitor
 * chooses from the quest's current stage. If the quest is unassigned, Korbin is QuestGiver and the
 * monitor waits for assignment. If it is assigned but open, Korbin is QuestTarget and the monitor
 * waits for completion. If it is completed, nothing is registered. Each handler removes itself
 * once it matches, and the assignment handler registers the completion listener.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Monitors the BA1_KorbinRemeberDream quest progress by listening for messages and updating QuertNavIcon NPC states accordingly.
/// </summary>
public class KorbinRemeberDreamMonitor : QuestMonitor
{
    public KorbinRemeberDreamMonitor()
    {
    }

    public override bool IsCompleted => GameController.Story.QuestMan.IsCompleted(QuestId.BA1_KorbinRemeberDream);

    public override void StartMonitor()
    {
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA1_KorbinRemeberDream))
        {
            GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Korbin).State
                .CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;

            Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        }
        else if (!GameController.Story.QuestMan.IsCompleted(QuestId.BA1_KorbinRemeberDream))
        {
            GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Korbin).State
                .CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        }

    }

    public void OnDestroy()
    {
        // Removes both listeners whichever stage the monitor reached.
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.BA1_KorbinRemeberDream)
        {
            GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Korbin).State
                                    .CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;

            Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
            // Removed after the matching assignment so the giver stage is not handled again.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        }
    }
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.BA1_KorbinRemeberDream)
        {
            GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Korbin).State
                .CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;

            // Last stage: no listeners remain registered by this monitor after this point.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        }
    }
}
