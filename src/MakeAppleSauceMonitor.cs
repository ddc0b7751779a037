/*
 * Sets up the apple sauce quest by turning on apple spawning in storage. Spawning starts when the
 * Melvin help quest is assigned. It also starts at startup if the apple sauce quest is already
 * assigned and spawning is not on yet. Completing the apple sauce quest rechecks HapHamster's
 * loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class MakeAppleSauceMonitor : QuestMonitor
{
    private static readonly ActorId StorageIngredient = ActorId.Apple;

    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA2_MakeAppleSauce);
        }
    }

    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA2_HelpMelvin);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new [] { ActorId.MadameQ };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new []{ActorId.HapHamster, ActorId.MadameQ};
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);

        QuestManager QuestManager = GameController.Story.QuestMan;
        Storage storage = GameController.Story.Storage;
        // The IsItemSpawning guard keeps a started monitor from activating spawning a second time.
        if (QuestManager.IsAssigned(QuestId.VA2_MakeAppleSauce) && !storage.IsItemSpawning(StorageIngredient))
        {
            StateSaveRequest ssr = new StateSaveRequest();
            storage.ActivateItemSpawning(StorageIngredient, ssr);
            ssr.Execute();
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == ((int)QuestId.VA2_MakeAppleSauce))
        {
            // Each handler detaches itself after its first match, so its effect happens at most
            // once per monitor lifetime.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.HapHamster).ForceLoaderCheck();
        }
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == ((int)QuestId.VA2_HelpMelvin))
        {
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
            // Triggered by the Melvin help quest, not by this one, and saved with the assignment
            // message's own request.
            GameController.Story.Storage.ActivateItemSpawning(StorageIngredient, args.ssr);
        }
    }
}
