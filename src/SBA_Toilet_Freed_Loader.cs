/*
 * Shows the occupied toilet, no longer petrified, in Port Aquas with no behaviour until
 * AA3_DrawUpActionPlanCalypsoBar is assigned, then hands off to the wakame quest loader.
 * Assignment of that quest re-initialises the actor.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Toilet_Freed_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.AA3_DrawUpActionPlanCalypsoBar); } }

    protected override string NextStoryStateLoader { get { return typeof(SBA_Toilet_GivesQuestGrowWakame_Loader).Name; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "ToiletPortAquasSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        // Replaces the ToiletOccupiedPetrified prefab set by the act 3 start loader.
        Actor.State.Prefab = "ToiletOccupied";
    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        // Filtered to the quest tested by IsReadyForNextBehaviour, so other assignments leave the
        // actor as it is.
        if (args.quest.Id == (int)QuestId.AA3_DrawUpActionPlanCalypsoBar) {
            Actor.ForceInitialize();
        }
    }
}
