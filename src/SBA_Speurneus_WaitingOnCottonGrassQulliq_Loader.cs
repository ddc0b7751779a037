/*
 * The third qulliq step. Speurneus stays at the qulliq spawn with a feedback click dialog until
 * the CottonGrass condition of AA4_LightQulliq is completed, then moves to the fire stone loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Speurneus_WaitingOnCottonGrassQulliq_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => nameof(SBA_Speurneus_WaitingOnFireStoneQulliq_Loader);

    /// <summary>
    /// Readiness depends on one condition, not on the whole quest completing.
    /// </summary>
    public override bool IsReadyForNextBehaviour => QuestMan.GetQuest(QuestId.AA4_LightQulliq).HasCompletedCondition(QuestConditions.AA4_LightQuliq.CottonGrass);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SpeurneusQulliqIdleSpawn";
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.AA4_SpeurneusFeedbackFireBlubber;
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
    /// Any update to AA4_LightQulliq triggers a check. Updates that complete other conditions leave
    /// readiness false, and the stage stays.
    /// </summary>
    private void OnQuestUpdated(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA4_LightQulliq)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
