/*
 * Gives Selma the WaitingForRemoteAndCanoe behaviour at the drumming spawn in the ice world until
 * AA4_GetRemoteAndCanoe is completed; then it hands off to the glad-you-are-back loader.
 * Collecting the remote or the canoe forces a loader check.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Selma_WaitingForRemoteAndCanoe_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Selma_GladYouAreBack_Loader"; }
    }

    public void Awake()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.AA4_GetRemoteAndCanoe); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SelmaIceBankDrummingSpawn";
        // The class sits in the global namespace, so this plain name is the same text
        // typeof(...).FullName would give.
        Actor.State.CurrentBehaviour = "SBA_Selma_WaitingForRemoteAndCanoe";
    }

    private void OnItemCollected(ActorMessageArgs args)
    {
        // Either item triggers a check; the readiness test itself looks only at whether the quest
        // is completed.
        if (args.actor.ActorId == ActorId.Remote || args.actor.ActorId == ActorId.Canoe)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
