/*
 * Shows the petrified occupied toilet in Port Aquas, running SB_NoOnelinersBehaviour, until
 * AA3_FreePortAquas is completed, then hands off to the freed loader. That quest's completion
 * re-initialises the actor.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Toilet_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.AA3_FreePortAquas); } }

    protected override string NextStoryStateLoader { get { return typeof(SBA_Toilet_Freed_Loader).Name; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "ToiletPortAquasSpawn";
        Actor.State.CurrentBehaviour = typeof(SB_NoOnelinersBehaviour).Name;
        // Petrified prefab here; the freed loader switches it to ToiletOccupied.
        Actor.State.Prefab = "ToiletOccupiedPetrified";
    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    void OnQuestComplete(QuestMessageArgs args)
    {
        // Same quest as IsReadyForNextBehaviour; other quest completions are ignored.
        if (args.quest.Id == (int)QuestId.AA3_FreePortAquas) {
            Actor.ForceInitialize();
        }
    }
}
