/*
 * Places Ape Olek at ApeOlekSpawn with an empty behaviour, ready for the WaitingForWater loader
 * once PA4_DistributeWaterBags is assigned; the QuestAssigned listener forces a loader check when
 * it is.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_ApeOlek_WithZebraLuc_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader {
        get { return "SBP_ApeOlek_WaitingForWater_Loader"; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return QuestMan.IsAssigned(QuestId.PA4_DistributeWaterBags); }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "ApeOlekSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    //DYNAMIC LOADING

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnQuestAssigned(QuestMessageArgs args) {
        if (args.quest.Id == (int)QuestId.PA4_DistributeWaterBags) {
            // Unlike the quest-completed loaders, this calls ForceLoaderCheck rather than
            // ForceInitialize.
            Actor.ForceLoaderCheck();
        }
    }
}
