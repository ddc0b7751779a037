/*
 * Story stage for the partly built fire hoop and stage: while the hoop quest is open, it places
 * the actor at its spawn point with the getting-build behaviour. Once that quest completes, it
 * names the completed loader as next. It listens for quest completion from Awake until OnDestroy,
 * so the switch happens without waiting for a reload.
 */
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Partially built hoop stage, until the quest is completed.
/// </summary>
public class SBP_FireHoopAndStage_GettingBuild_Loader
    : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBP_FireHoopAndStage_Completed_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.PA4_MakeFireHoopAndStage);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "FireHoopAndStageSpawn";
        // Names the behaviour that shows each part already handed in.
        Actor.State.CurrentBehaviour = "SBP_FireHoopAndStage_GettingBuild";
    }

    void Awake()
    {
        Lornevel.Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    /// <summary>
    /// Re-initializes so the completed loader replaces this one immediately.
    /// </summary>
    void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA4_MakeFireHoopAndStage)
            Actor.ForceInitialize();
    }
}
