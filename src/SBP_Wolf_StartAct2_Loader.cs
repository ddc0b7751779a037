/*
 * Shows the wolf frozen at WolfFrozenSpawn with SBP_FrozenBehaviour until
 * PA2_DismantleTimeThermosOne is completed. Then it advances to the quest-giving loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Wolf_StartAct2_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_Wolf_GivesQuestCloseTimePortal_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.PA2_DismantleTimeThermosOne);
        }
    }

    public override void SetActiveStoryState()
    {
        this.Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        this.Actor.State.SpawnPoint = "WolfFrozenSpawn";
        this.Actor.State.CurrentBehaviour = "SBP_FrozenBehaviour";
    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    /// <summary>
    /// Completion of the first thermos dismantle, which SBP_TimeThiefOne_ReadyToDismantle_Loader
    /// sets up, triggers ForceInitialize. Other completed quests are ignored.
    /// </summary>
    void OnQuestComplete(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA2_DismantleTimeThermosOne)
        {
            this.Actor.ForceInitialize();
        }
    }
}
