/*
 * The last qulliq step. While AA4_LightQulliq is not completed, Speurneus gives cotton grass
 * feedback on click. After completion he stays at the spawn with no behaviour. The assignment of
 * AA4_CatchThiefs makes him ready for the arctic suit loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Speurneus_WaitingOnFireStoneQulliq_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => nameof(SBA_Speurneus_WaitingForArcticSuit_Loader);
    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA4_CatchThiefs);

    /// <summary>
    /// Finishing AA4_LightQulliq turns this false, and the else branch then clears the behaviour.
    /// </summary>
    protected override bool ActiveInStory => !QuestMan.IsCompleted(QuestId.AA4_LightQulliq);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SpeurneusQulliqIdleSpawn";

        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.AA4_SpeurneusFeedbackNorthPoleCottonGrass;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    /// <summary>
    /// Two listeners: completion changes ActiveInStory, and assignment of AA4_CatchThiefs meets
    /// IsReadyForNextBehaviour. Both are removed in OnDestroy.
    /// </summary>
    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        // Matches the quest that readiness checks, so the chain can step to the next loader as
        // soon as it is assigned.
        if (args.quest.Id == (int)QuestId.AA4_CatchThiefs)
        {
            Actor.ForceLoaderCheck();
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // A completed AA4_LightQulliq does not make this stage ready. It only changes
        // ActiveInStory, which the check picks up.
        if (args.quest.Id == (int)QuestId.AA4_LightQulliq)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
