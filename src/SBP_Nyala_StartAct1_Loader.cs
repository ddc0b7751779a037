/*
 * Nyala's first Act 1 state: she stands at her spawn with a dream-line click dialog that stays
 * highlighted until the dialog is finished. The loader is ready only when that dialog is finished
 * and the find-dream-sleepers quest is assigned. The dialog requests a ForceLoader evaluation, and
 * the quest-assigned listener forces a loader check, one trigger for each half of the condition.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Nyala_StartAct1_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_Nyala_CandidateDreamSleeper_Loader"; } }

	public override bool IsReadyForNextBehaviour { get  { return QuestMan.IsAssigned(QuestId.PA1_FindDreamSleepers) && GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_NyalaTalksDreamLine); } }

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint   = "NyalaSpawn";

		DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.PA1_NyalaTalksDreamLine;
		parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_NyalaTalksDreamLine);
		parameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
		parameters.DisableHighlightOnDialog = true;
	}

	private void Awake() {
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnDestroy() {
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	/// <summary>
	/// Assignments of other quests are ignored.
	/// </summary>
	private void OnQuestAssigned(QuestMessageArgs args) {
		if (args.quest.Id == (int)QuestId.PA1_FindDreamSleepers) {
			Actor.ForceLoaderCheck();
		}
	}
}
