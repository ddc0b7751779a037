/*
 * The second qulliq step. Speurneus stays at the qulliq spawn with a feedback click dialog until
 * the FireBlubber condition of AA4_LightQulliq is completed, then moves to the cotton grass
 * loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Speurneus_WaitingOnFireBlubberQulliq_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => nameof(SBA_Speurneus_WaitingOnCottonGrassQulliq_Loader);

    /// <summary>
    /// Tests only the FireBlubber condition, so the conditions completed on either side of it do
    /// not advance this stage.
    /// </summary>
    public override bool IsReadyForNextBehaviour => QuestMan.GetQuest(QuestId.AA4_LightQulliq).HasCompletedCondition(QuestConditions.AA4_LightQuliq.FireBlubber);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SpeurneusQulliqIdleSpawn";
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.AA4_SpeurneusFeedbackQulliq;
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
    }

    /// <summary>
    /// Checks on every update of AA4_LightQulliq, whichever condition changed. Readiness above
    /// decides whether the chain moves on.
    /// </summary>
    private void OnQuestUpdated(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA4_LightQulliq)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
