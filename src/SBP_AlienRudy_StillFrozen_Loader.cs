/*
 * Keeps Alien Rudy frozen at AlienRudyFrozenOutOfTheWaySpawn with SBP_FrozenBehaviour, readying
 * the thank-you loader once PA4_DismantleTimeThiefTwo is completed.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_AlienRudy_StillFrozen_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader {
        get { return "SBP_AlienRudy_WantsToThankYou_Loader"; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return QuestMan.IsCompleted(QuestId.PA4_DismantleTimeThiefTwo); }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "AlienRudyFrozenOutOfTheWaySpawn";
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
        // Tests the same quest IsReadyForNextBehaviour checks, so the actor is forced to
        // initialize the moment that condition turns true; other quests are ignored.
        if (args.quest.Id == (int)QuestId.PA4_DismantleTimeThiefTwo) {
            Actor.ForceInitialize();
        }
    }
}
