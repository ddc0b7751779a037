/*
 * The first qulliq step. Speurneus waits at the qulliq spawn, and using the Qulliq item plays
 * feedback, completes the Qulliq condition of AA4_LightQulliq and removes the item. That condition
 * makes him ready for the fire blubber loader.
 */
using Lornevel.Story;

public class SBA_Speurneus_WaitingOnQulliq_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => nameof(SBA_Speurneus_WaitingOnFireBlubberQulliq_Loader);
    public override bool IsReadyForNextBehaviour => QuestMan.GetQuest(QuestId.AA4_LightQulliq).HasCompletedCondition(QuestConditions.AA4_LightQuliq.Qulliq);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SpeurneusQulliqIdleSpawn";
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.AA4_SpeurneusOnClickLitQulliq;
        parameters.OnItemDialog = DialogNames.AA4_SpeurneusFeedbackQulliq;
        parameters.UseIconItem = ActorId.Qulliq;
        parameters.ActionsOnItem.SetConditionToComplete(QuestId.AA4_LightQulliq, QuestConditions.AA4_LightQuliq.Qulliq);
        // Unlike the later qulliq steps, this stage has no quest listener. Setting
        // ForceLoaderOnItem is what checks the loader after the item completes the condition that
        // readiness tests.
        parameters.ForceLoaderOnItem = true;
        parameters.ActionsOnItem.AddItemToRemove(ActorId.Qulliq);
    }
}
