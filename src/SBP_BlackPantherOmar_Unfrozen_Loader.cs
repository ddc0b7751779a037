using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// The panther idles once unfrozen and moves on when the water-bag quest is assigned.
/// </summary>
public class SBP_BlackPantherOmar_Unfrozen_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBP_BlackPantherOmar_WaitingForWater_Loader"; } }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.PA4_DistributeWaterBags); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "BlackPantherOmarSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    /// <summary>
    /// ▪ Quest start trigger: SBP_BlackPantherOmar_Unfrozen_Loader subscribes to messages and waits for the message 
    /// with the id, 423, to trigger, so it can force itself and advance to the next loader behaviour in sequence,
    /// SBP_BlackPantherOmar_WaitingForWater_Loader.
    /// </summary>
    private void Awake() { Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned); }

    private void OnDestroy() { Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned); }

    /// <summary>
    /// Assignment of PA4_DistributeWaterBags is the only event here that re-checks the loader.
    /// </summary>
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA4_DistributeWaterBags)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
