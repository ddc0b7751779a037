/*
 * Holds Ape Olek frozen at ApeOlekFrozenSpawn with SBP_FrozenBehaviour at act 4, readies the
 * WithZebraLuc loader after PA4_DismantleTimeThiefTwo is completed, and forces the actor to
 * initialize when that completion is broadcast.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_ApeOlek_StartAct4_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader {
        get { return "SBP_ApeOlek_WithZebraLuc_Loader"; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return QuestMan.IsCompleted(QuestId.PA4_DismantleTimeThiefTwo); }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "ApeOlekFrozenSpawn";
        Actor.State.CurrentBehaviour = "SBP_FrozenBehaviour";
    }

    //DYNAMIC LOADING

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args) {
        // Only this quest id, compared as an int against args.quest.Id, triggers the call.
        if (args.quest.Id == (int)QuestId.PA4_DismantleTimeThiefTwo) {
            Actor.ForceInitialize();
        }
    }
}
