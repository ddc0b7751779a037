/*
 * Keeps Hector frozen at HectorHamsterFrozenSpawn in Jangwa with SBP_FrozenBehaviour until
 * PA2_DismantleTimeThermosOne is completed. It then hands over to
 * SBP_HectorHamster_Unfrozen_Loader, and it listens for quest completion so the actor is
 * re-initialized the moment that quest ends.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_HectorHamster_StartAct2_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_HectorHamster_Unfrozen_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.PA2_DismantleTimeThermosOne); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "HectorHamsterFrozenSpawn";
        Actor.State.CurrentBehaviour = "SBP_FrozenBehaviour";
    }
    #endregion

    #region events
    /// <summary>
    /// The subscription lasts as long as the loader; OnDestroy removes the same handler with the
    /// same message name.
    /// </summary>
    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnQuestComplete(QuestMessageArgs args)
    {
        // Only the quest that IsReadyForNextBehaviour tests triggers re-initialization. Its enum
        // id is cast to int to match the message's quest id.
        if (args.quest.Id == (int)QuestId.PA2_DismantleTimeThermosOne)
        {
            Actor.ForceInitialize();
        }
    }
    #endregion
}
