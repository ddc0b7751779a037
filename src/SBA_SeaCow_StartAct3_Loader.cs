/*
 * Leaves the sea cow without a scene until AA3_FindSeaCow is completed, which makes
 * SBA_SeaCow_BackInSchool_Loader ready. The QuestCompleted handler re-initializes the actor only
 * when that quest is the one completed.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_SeaCow_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_SeaCow_BackInSchool_Loader"; }
    }

    public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsCompleted(QuestId.AA3_FindSeaCow); } }

    public override void SetActiveStoryState ()
    {
        // Scene and spawn are both empty strings here, unlike the following state, which names
        // Port Aquas.
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }
    
    protected void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
    
    protected void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA3_FindSeaCow)
            Actor.ForceInitialize();
    }
}
