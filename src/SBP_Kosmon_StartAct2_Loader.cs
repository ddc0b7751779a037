/*
 * Places Kosmon at KosmonLookingSpawn in Jangwa with no behaviour until a Book of Origin is in the
 * backpack or act 3 has begun. It then moves to SBP_Kosmon_TalksAboutThreateningLetters_Loader. A
 * listener re-initializes the actor when the closed book is collected.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_Kosmon_StartAct2_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Kosmon_TalksAboutThreateningLetters_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            BackPack bp = GameController.Story.BackPack;
            // Any one of the three checks is enough; the closed and open book count alike. For
            // example, with CurrentAct 3 and an empty backpack, this still returns true.
            return bp.ContainsActorByObjectId(ActorId.BookOfOriginClosed) ||
                   bp.ContainsActorByObjectId(ActorId.BookOfOriginOpen) ||
                   GameController.Story.CurrentAct > 2;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "KosmonLookingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
    #endregion

    #region events
    private void Awake()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnItemCollected(ActorMessageArgs args)
    {
        // Only collecting the closed book forces re-initialization; any other collected item is
        // ignored.
        if (args.actor.ActorId == ActorId.BookOfOriginClosed)
        {
            Actor.ForceInitialize();
        }
    }
    #endregion
}
