/*
 * Keeps Flip petrified at Port Aquas until the free-Port-Aquas quest is completed, then hands over
 * to the find-sea-cow loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Flip_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA3_FreePortAquas);
        }
    }

    protected override string NextStoryStateLoader { get { return "SBA_Flip_FindSeaCow_Loader"; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "FlipPetrifiedPortAquasSpawn";
        Actor.State.Prefab = "FlipPetrified";
        Actor.State.CurrentBehaviour = "SBA_Petrified";
    }
    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnDestroy()
    {
        // Removing the Awake listener here leaves no registration on a destroyed loader.
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    /// <summary>
    /// Completion of the unfreeze-Jack quest re-initializes this actor; every other completed quest
    /// is ignored.
    /// </summary>
    private void OnQuestComplete(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA3_UnfreezeJack)
        {
            Actor.ForceInitialize();
        }
    }
}
