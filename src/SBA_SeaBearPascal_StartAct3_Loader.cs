/*
 * Holds the sea bear petrified at Port Aquas, using the SeaBearPetrified prefab and SBA_Petrified
 * behaviour, until AA3_FreePortAquas is completed. The QuestCompleted handler re-initializes the
 * actor only for that quest, when SBA_SeaBearPascal_Freed_Loader becomes ready.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_SeaBearPascal_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.AA3_FreePortAquas); } }
    protected override string NextStoryStateLoader
    {
        get { return "SBA_SeaBearPascal_Freed_Loader"; }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "SeaBearPetrifiedPortAquasSpawn";
        Actor.State.Prefab = "SeaBearPetrified";
        Actor.State.CurrentBehaviour = "SBA_Petrified";
    }

    protected void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }
    
    protected void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }
    
    private void OnQuestComplete(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA3_FreePortAquas)
            Actor.ForceInitialize();
    }
}
