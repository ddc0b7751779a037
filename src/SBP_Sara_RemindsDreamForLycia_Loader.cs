/*
 * Sara in the dream lab reminds the player about dreams for Lycia. Until the Lycia switch-on quest
 * is completed, she has a click dialog that stays highlighted until it has been heard once, and
 * afterwards she has no behaviour. Completing that quest forces a re-initialize, with
 * ActiveInStory then false. The loader advances once the act exceeds 1.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Sara_RemindsDreamForLycia_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_Sara_StartAct2_Loader"; } }
	protected override bool   ActiveInStory        { get { return !QuestMan.IsCompleted(QuestId.PA1_SwitchOnLycia); } }

	public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct > 1; } }

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint   = "SaraDreamlabSpawn";

		if (ActiveInStory) {
			DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			parameters.OnClickDialog = DialogNames.PA1_SaraTalksDreamsForLycia;
			// For example, a first visit highlights her, while a visit after the dialog is
			// finished does not, even though the click dialog is still set.
			parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_SaraTalksDreamsForLycia);
			parameters.DisableHighlightOnDialog = true;
		}
		else {
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	private void Awake ()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnDestroy ()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnQuestCompleted(QuestMessageArgs args) {
		// Only the Lycia switch-on quest flips ActiveInStory, so other completions are ignored.
		if (args.quest.Id == (int)QuestId.PA1_SwitchOnLycia) {
			Actor.ForceInitialize();
		}
	}
}
