/*
 * Keeps the mining spot in the ice world with the attempt-mining behaviour, and advances to the
 * use-your-dragon loader once the baby dragon prop is in the backpack. It also re-runs the loader
 * check when the Micky-and-Kwicky quest completes, listening from Awake until OnDestroy.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_AquamarinesMiningSpot_AttemptMining_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBA_AquamarinesMiningSpot_UseYourDragon_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.BabyDragonProp);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "AquamarinesMiningSpotSpawn";
        Actor.State.CurrentBehaviour = "SBA_AquamarinesMiningSpot_AttemptMining";
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Completions of any other quest are ignored.
        if(args.quest.Id != (int)QuestId.AA4_GetMickyAndKwickyHome)
        {
            return;
        }
        Actor.ForceLoaderCheck();
    }
}
