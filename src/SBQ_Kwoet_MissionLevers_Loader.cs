/*
 * Kwoet stage that hands out the compass quest: the highlighted click dialog assigns it, which is
 * the readiness condition, so the dialog itself moves Kwoet on to
 * SBQ_Kwoet_WaitingForLevers_Loader. The highlight is dropped once the dialog runs.
 */
using Lornevel.Story;

public class SBQ_Kwoet_MissionLevers_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return true; } }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.QA4_FixCompass); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieKwoetTower;
        Actor.State.SpawnPoint = "Kwoet";

        DefaultStoryBehaviourParameters p = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        p.HighlightOnStart = true;
        p.DisableHighlightOnDialog = true;

        p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        p.OnClickDialog = DialogNames.QA4_KwoetGeeftMissieHendels;
        p.ActionsOnDialog.AddQuestToAssign(QuestId.QA4_FixCompass);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Kwoet_WaitingForLevers_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
