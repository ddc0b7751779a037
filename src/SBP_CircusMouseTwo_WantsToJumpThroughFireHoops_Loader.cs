/*
 * The second circus mouse idles at its normal spawn in PlanetapieJismondi with no behaviour until
 * PA4_DistributeWaterBags is assigned, and then the waiting-for-water loader follows. The
 * QuestAssigned listener, held from Awake to OnDestroy, calls ForceLoaderCheck only when that
 * specific quest is assigned, so the switch is checked at the moment of assignment.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_CircusMouseTwo_WantsToJumpThroughFireHoops_Loader
    : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBP_CircusMouseTwo_WaitingForWater_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.PA4_DistributeWaterBags);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "CircusMouseTwoSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake()
    {
        Lornevel.Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA4_DistributeWaterBags)
            Actor.ForceLoaderCheck();
    }
}
