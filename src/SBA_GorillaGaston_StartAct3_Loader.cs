/*
 * Keeps the gorilla idle on Cosmic Mountain until the igloo quest is completed. It subscribes to
 * quest-completed messages for its whole lifetime, so the loader is checked the moment that quest
 * finishes.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_GorillaGaston_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_GorillaGaston_MonkeyInTree_Loader";

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA3_BuildIglooForSnowMonkeys);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "GorillaGastonIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy()
    {
        // Unsubscribing here keeps a destroyed loader from being called by later messages.
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        // Only the quest that IsReadyForNextBehaviour checks triggers a loader check; completion
        // of any other quest is ignored.
        if (args.quest.Id == (int)QuestId.AA3_BuildIglooForSnowMonkeys)
            Actor.ForceLoaderCheck();
    }
}
