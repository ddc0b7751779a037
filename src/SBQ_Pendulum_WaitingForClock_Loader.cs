/*
 * Loader for the stage in which the pendulum waits for the clock. Its click dialog assigns the
 * help-knight quest and forces a loader check. Using the clock item removes it and completes the
 * found-clock condition. That condition makes the stage ready and leads to the waiting-for-arms
 * loader.
 */
using Lornevel.Story;

internal class SBQ_Pendulum_WaitingForClock_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour =>
        GameController.Story.QuestMan.GetQuest(QuestId.QA4_HelpKnight).HasCompletedCondition(QuestConditions.QA4_HelpKnight.FoundClock);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieCastle;
        Actor.State.SpawnPoint = "PendulumSpawn";
        var paras = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // The actor is highlighted only while the quest is unassigned. For example, coming
        // straight from the mission loader, the quest is already assigned and the actor starts
        // without a highlight.
        paras.HighlightOnStart = !GameController.Story.QuestMan.IsAssigned(QuestId.QA4_HelpKnight);
        paras.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        paras.OnClickDialog = DialogNames.QA4_RidderPendulumGeeftMissieKlok;
        paras.ActionsOnDialog.AddQuestToAssign(QuestId.QA4_HelpKnight);
        paras.UseIconItem = ActorId.Clock;
        paras.OnItemDialog = DialogNames.QA4_RidderPendulumUseIconKlok;
        paras.ActionsOnItem.AddItemToRemove(ActorId.Clock);
        paras.ActionsOnItem.SetConditionsToComplete(QuestId.QA4_HelpKnight, QuestConditions.QA4_HelpKnight.FoundClock);
        Actor.State.CurrentBehaviour = nameof(SBQ_Pendulum_WaitingForClock);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Pendulum_WaitingForArms_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
