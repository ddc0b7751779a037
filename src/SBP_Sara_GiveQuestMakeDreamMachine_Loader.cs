/// <summary>
/// Sara hands out the make-dream-machine quest at her Jangwa spawn. While the quest is unassigned,
/// clicking her plays the giving dialog, which assigns it and forces a re-initialize, and her
/// behaviour runs the after-dialog part unlocking. ActiveInStory and readiness are exact opposites,
/// so the assignment both removes her behaviour and makes the loader ready.
/// </summary>
public class SBP_Sara_GiveQuestMakeDreamMachine_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_Sara_StandingAtDreamMachine_Loader"; } }
	protected override bool   ActiveInStory        { get { return !QuestMan.IsAssigned(QuestId.PA1_MakeDreamMachine); } }

	public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.PA1_MakeDreamMachine); } }

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint   = "SaraSpawn";

		if (ActiveInStory) {
			DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			parameters.OnClickDialog = DialogNames.PA1_SaraGivesQuestMakeDreamMachine;
			parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA1_MakeDreamMachine);
			parameters.HighlightOnStart = true;
			parameters.DisableHighlightOnDialog = true;
			parameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceInitialize;
			Actor.State.CurrentBehaviour = "SBP_Sara_GiveQuestMakeDreamMachine";
		}
		else {
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
