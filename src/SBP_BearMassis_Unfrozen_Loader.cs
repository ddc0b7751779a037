using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Unfrozen bear with no behaviour, which waits until the water-bag quest is assigned.
/// </summary>
public class SBP_BearMassis_Unfrozen_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBP_BearMassis_WaitingForWater_Loader"; } }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.PA4_DistributeWaterBags); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "BearMassisIntroSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    /// <summary>
    /// ▪ Quest start trigger: SBP_BearMassis_Unfrozen_Loader subscribes to messages and waits for the message with 
    /// the id, 423, to trigger, so it can force itself and advance to the next loader behaviour in sequence,
    /// SBP_BearMassis_WaitingForWater_Loader.
    /// </summary>
    private void Awake() { Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned); }

    private void OnDestroy() { Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned); }

    /// <summary>
    /// This reacts to quest assignment, not completion, so the check runs as soon as
    /// PA4_DistributeWaterBags is handed out.
    /// </summary>
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA4_DistributeWaterBags)
        {
            // ForceLoaderCheck asks for a re-evaluation of IsReadyForNextBehaviour, whereas the
            // frozen loaders call ForceInitialize.
            Actor.ForceLoaderCheck();
        }
    }
}
