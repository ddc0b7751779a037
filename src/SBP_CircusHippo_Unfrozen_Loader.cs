using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// The unfrozen hippo waits for the fire hoop and stage quest to be assigned.
/// </summary>
public class SBP_CircusHippo_Unfrozen_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBP_CircusHippo_WantsToGiveYouAStage_Loader"; } }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.PA4_MakeFireHoopAndStage); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "CircusHippoSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    /// <summary>
    /// ▪ Quest start trigger: SBP_CircusHippo_Unfrozen_Loader subscribes to messages and waits for the message with 
    /// the id, 422, to trigger, so it can force itself and advance to the next loader behaviour in sequence,
    /// SBP_CircusHippo_WantsToGiveYouAStage_Loader.
    /// </summary>
    private void Awake() { Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned); }

    private void OnDestroy() { Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned); }

    /// <summary>
    /// Assigning PA4_MakeFireHoopAndStage starts the stage-giving state.
    /// </summary>
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA4_MakeFireHoopAndStage)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
