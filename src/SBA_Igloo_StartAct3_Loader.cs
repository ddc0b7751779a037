/*
 * Keeps the igloo out of every scene until the plastic recycling quest is completed. It listens
 * for quest completion while it exists, and re-initialises the actor at that moment so the igloo
 * appears at once.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Igloo_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_Igloo_Building_Loader";

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA3_RecyclePlastic);
        }
    }

    public override void SetActiveStoryState()
    {
        // Empty scene and spawn keep the igloo from being placed anywhere before the quest is
        // done.
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy()
    {
        // Removing the listener stops messages reaching a destroyed loader.
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        // This listens for the same quest id that IsReadyForNextBehaviour checks.
        if (args.quest.Id == (int)QuestId.AA3_RecyclePlastic)
            Actor.ForceInitialize();                            // Make the igloo appear when the quest is completed
    }
}
