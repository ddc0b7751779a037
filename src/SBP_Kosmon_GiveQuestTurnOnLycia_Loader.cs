/*
 * Places Kosmon at the crash site spawn with a highlighted click dialog. The dialog assigns the
 * switch-on-Lycia quest, which is also this loader's condition to advance.
 */
using Lornevel.Story;

public class SBP_Kosmon_GiveQuestTurnOnLycia_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_Kosmon_WaitingAtEdge_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.PA1_SwitchOnLycia);

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "KosmonSpawn";
        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.PA1_KosmonGivesQuestSwitchOnLycia;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA1_SwitchOnLycia);
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        // ForceLoader is the evaluation method after the dialog, the same dialog whose action
        // satisfies IsReadyForNextBehaviour.
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }
}
