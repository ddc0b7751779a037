/*
 * Speurneus at the qulliq spawn, waiting for his arctic suit. His click dialog is always set.
 * Using the ArcticSuit item is offered only after AA4_CatchThiefs is completed, and that use
 * removes the suit and completes the FoundSuit condition. Completing AA4_FindArcticSuitSpeurneus
 * advances him with the Sp0rn0sArcticSuit prefab.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Speurneus_WaitingForArcticSuit_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => nameof(SBA_Speurneus_HasArcticSuit_Loader);
    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA4_FindArcticSuitSpeurneus);
    protected override bool ActiveInStory => QuestMan.IsCompleted(QuestId.AA4_CatchThiefs);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SpeurneusQulliqIdleSpawn";
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.AA4_SpeurneusOnClickArcticSuitSpeurneus;

        // Before AA4_CatchThiefs is completed, only the click dialog is configured.
        if (ActiveInStory)
        {
            parameters.OnItemDialog = DialogNames.AA4_SpeurneusUseIconArcticSuitSpeurneus;
            parameters.UseIconItem = ActorId.ArcticSuit;
            // Item use does not force a loader check here. The QuestCompleted listener below calls
            // ForceInitialize when the suit quest completes.
            parameters.ForceLoaderOnItem = false;
            parameters.ActionsOnItem.AddItemToRemove(ActorId.ArcticSuit);
            parameters.ActionsOnItem.SetConditionsToComplete(QuestId.AA4_FindArcticSuitSpeurneus, QuestConditions.AA4_FindArcticSuitSpeurneus.FoundSuit);
        }
    }

    public override void SetNextStoryState()
    {
        // Written before base.SetNextStoryState, so the next stage uses the suit prefab.
        Actor.State.Prefab = "Sp0rn0sArcticSuit";
        base.SetNextStoryState();
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    /// <summary>
    /// The suit quest completing meets IsReadyForNextBehaviour and calls ForceInitialize.
    /// AA4_CatchThiefs completing flips ActiveInStory and only calls ForceLoaderCheck.
    /// </summary>
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA4_FindArcticSuitSpeurneus)
        {
            Actor.ForceInitialize();
        }
        else if (args.quest.Id == (int)QuestId.AA4_CatchThiefs)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
