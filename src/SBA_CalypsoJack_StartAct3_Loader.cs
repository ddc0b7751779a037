/*
 * Keeps Calypso Jack petrified at Port Aquas until the free-Port-Aquas quest is completed, which
 * lets the freed loader take over. The loader also listens for quest completions and
 * re-initializes its actor when the unfreeze-Jack quest finishes.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_CalypsoJack_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA3_FreePortAquas);
        }
    }

    protected override string NextStoryStateLoader { get { return "SBA_CalypsoJack_Freed_Loader"; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "CalypsoJackPetrifiedPortAquasSpawn";
        Actor.State.Prefab = "CalypsoJackPetrified";
        Actor.State.CurrentBehaviour = "SBA_Petrified";
    }
    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnDestroy()
    {
        // Removing the listener added in Awake means a destroyed loader is no longer registered
        // for quest messages.
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnQuestComplete(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA3_UnfreezeJack)
        {
            Actor.ForceInitialize();
        }
    }
}
