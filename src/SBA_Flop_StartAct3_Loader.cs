/*
 * Places Flop petrified in Port Aquas and moves on to the freed loader once the free-Port-Aquas
 * quest is completed. The quest listener is added in Awake and removed in OnDestroy, so each quest
 * completion is seen only while this loader exists.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Flop_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA3_FreePortAquas);
        }
    }

    protected override string NextStoryStateLoader { get { return "SBA_Flop_Freed_Loader"; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "FlopPetrifiedPortAquasSpawn";
        Actor.State.Prefab = "FlopPetrified";
        Actor.State.CurrentBehaviour = "SBA_Petrified";
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnDestroy()
    {
        // Without this removal, the messenger would still call OnQuestComplete on a destroyed
        // loader.
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnQuestComplete(QuestMessageArgs args)
    {
        // Flop reinitializes on Jack's unfreeze quest, the same as Flip and Jack.
        if (args.quest.Id == (int)QuestId.AA3_UnfreezeJack)
        {
            Actor.ForceInitialize();
        }
    }
}
