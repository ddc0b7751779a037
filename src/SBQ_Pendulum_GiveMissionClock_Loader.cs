/*
 * Loader for the first pendulum stage in the castle. A highlighted click dialog assigns the
 * help-knight quest and forces a loader check. Having that quest assigned makes this loader ready,
 * so the forced check leads on to the waiting-for-clock loader.
 */
using Lornevel.Story;

public class SBQ_Pendulum_GiveMissionClock_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour =>
        GameController.Story.QuestMan.IsAssigned(QuestId.QA4_HelpKnight);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieCastle;
        Actor.State.SpawnPoint = "PendulumSpawn";
        var paras = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        paras.HighlightOnStart = true;
        paras.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        paras.OnClickDialog = DialogNames.QA4_RidderPendulumGeeftMissieKlok;
        paras.ActionsOnDialog.AddQuestToAssign(QuestId.QA4_HelpKnight);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Pendulum_WaitingForClock_Loader";
        
        StateSaveRequest.SaveState(Actor.State);
    }
}
