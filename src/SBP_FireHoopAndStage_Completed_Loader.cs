/*
 * Terminal state for the fire hoop and stage object, placed at its spawn in PlanetapieJismondi
 * using the FireHoopAndStage prefab with no behaviour, and never ready for another loader. The
 * QuestCompleted listener calls ForceInitialize when PA4_MakeFireHoopAndStage completes.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_FireHoopAndStage_Completed_Loader
    : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "FireHoopAndStageSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.Prefab = "FireHoopAndStage";
    }

    void Awake()
    {
        Lornevel.Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA4_MakeFireHoopAndStage)
            Actor.ForceInitialize();
    }
}
