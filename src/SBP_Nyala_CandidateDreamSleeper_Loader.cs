/*
 * Until Nyala's dream-sleeper dialog is finished, she waits at her spawn with a highlighted click
 * dialog. Afterwards she is moved to the dream machine spawn with no behaviour. The loader
 * advances when the Lycia switch-on quest is completed, and the quest-completed listener forces a
 * re-initialize for that quest alone.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Nyala_CandidateDreamSleeper_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_Nyala_UsingDreamMachine_Loader"; } }
	protected override bool   ActiveInStory        { get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_NyalaDreamSleeper); } }

	public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA1_SwitchOnLycia); } }

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;

		if (ActiveInStory) {
			Actor.State.SpawnPoint = "NyalaSpawn";

			DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			parameters.OnClickDialog = DialogNames.PA1_NyalaDreamSleeper;
			parameters.HighlightOnStart = true;
			parameters.DisableHighlightOnDialog = true;
			// After this dialog, ActiveInStory is false, so running this method again takes the
			// dream machine branch below.
			parameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceInitialize;
		} else {
			Actor.State.SpawnPoint = "NyalaDreamMachineSpawn";
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}

		private void Awake() {
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
	}

	private void OnDestroy() {
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
	}

	/// <summary>
	/// Quest completions other than the Lycia switch-on quest are ignored.
	/// </summary>
	private void OnQuestComplete(QuestMessageArgs args) {
		if (args.quest.Id == (int)QuestId.PA1_SwitchOnLycia) {
			Actor.ForceInitialize();
		}
	}
}
