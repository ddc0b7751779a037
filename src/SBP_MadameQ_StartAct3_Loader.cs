/*
 * Keeps MadameQ in Jangwa with no behaviour until PA3_GarbageTruck is completed. Quest-completed
 * messages trigger the re-check.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_MadameQ_StartAct3_Loader : StoryBehaviourLoader {
    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.PA3_GarbageTruck);

    protected override string NextStoryStateLoader => "SBP_MadameQ_DiscoversCyrimex_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "MadameQSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    /// <summary>
    /// Reacts to every quest completion, not only PA3_GarbageTruck; for other quests the forced
    /// evaluation just repeats a readiness check that stays false.
    /// </summary>
    private void OnQuestComplete(QuestMessageArgs args)
    {
        Actor.ForceEvaluate(ActorEvaluationMethod.ForceInitialize);
    }
}
