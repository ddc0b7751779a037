/*
 * Tracks QA2_HelpSchubert for Schubert, which becomes assignable after QA2_FindLostAnimals is
 * completed. When this quest is assigned, it turns on spawning of its storage ingredient, and when
 * the quest completes, it calls ForceLoaderCheck on Schubert.
 */
using Lornevel;
using Lornevel.Story;

public class HelpSchubertMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.QA2_HelpSchubert;
    /// <summary>
    /// The ingredient whose spawning in Storage is switched on when the quest is assigned.
    /// </summary>
    private static readonly ActorId StorageIngredient = ActorId.WhiteDust;

    #region QUEST_MONITOR_PROPERTIES

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
    }

    public override bool IsAssignable
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA2_FindLostAnimals); }
    }

    public override ActorId[] Givers
    {
        get { return new ActorId[] { ActorId.Schubert }; }
    }

    public override ActorId[] Targets
    {
        get { return new ActorId[] { ActorId.Schubert }; }
    }

    #endregion

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            // Removes itself at once, so the spawning setup runs only for the first matching
            // assignment.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
            Storage clickStorage = GameController.Story.Storage;
            // Spawning is switched on only if it is not already running, and it is recorded on the
            // assignment's save request so it is saved together with the assignment.
            if (!clickStorage.IsItemSpawning(StorageIngredient))
            {
                clickStorage.ActivateItemSpawning(StorageIngredient, args.ssr);
            }  
        }
    }
    
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.QA2_HelpSchubert)
        {
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.Schubert).ForceLoaderCheck();
        }
    }
}
