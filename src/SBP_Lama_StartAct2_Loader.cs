/*
 * Keeps Lama frozen at LamaFrozenSpawn in Jangwa with SBP_FrozenBehaviour until
 * PA2_DismantleTimeThermosOne is completed. It then moves to SBP_Lama_Unfrozen_Loader and
 * re-initializes the actor as soon as that quest-completed message arrives.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_Lama_StartAct2_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Lama_Unfrozen_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.PA2_DismantleTimeThermosOne); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "LamaFrozenSpawn";
        Actor.State.CurrentBehaviour = "SBP_FrozenBehaviour";
    }
    #endregion

    #region events
    private void Awake()
    {
        // The subscription lasts as long as the loader; OnDestroy removes the same handler with
        // the same message name.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnQuestComplete(QuestMessageArgs args)
    {
        // Only the quest that IsReadyForNextBehaviour tests triggers re-initialization. Its enum
        // id is cast to int to match the message.
        if (args.quest.Id == (int)QuestId.PA2_DismantleTimeThermosOne)
        {
            Actor.ForceInitialize();
        }
    }
    #endregion
}
