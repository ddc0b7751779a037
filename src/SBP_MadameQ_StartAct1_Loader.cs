/*
 * Sets Madame Q's Act 1 office state from the backpack. Until the Etcetera key is held, clicking
 * her assigns the key-finding quest and also gives the first clue if it is missing; once the key
 * is held, she gets no behaviour. Item-collected and quest-completed messages trigger
 * re-evaluation, and completing the key-finding quest makes the loader ready.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_MadameQ_StartAct1_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// Based on the backpack, not on the quest, so holding the key ends the active state even
	/// before the quest is completed.
	/// </summary>
	protected override bool   ActiveInStory        { get { return !GameController.Story.BackPack.ContainsActorByObjectId(Lornevel.Story.ActorId.KeyEtcetera); } }
	protected override string NextStoryStateLoader { get { return "SBP_MadameQ_InEtcetera_Loader"; } }

	public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA1_FindKeyEtcetera); } }

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
		Actor.State.SpawnPoint = "MadameQReadingSpawn";

		if (ActiveInStory) {
			DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			parameters.OnClickDialog = DialogNames.PA1_MQGivesQuestFindKeyEtcetera;
			parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA1_FindKeyEtcetera);

			// The clue is given only while it is missing; if it is already held, the dialog still
			// assigns the quest but the actor starts unhighlighted.
			if (!GameController.Story.BackPack.ContainsActorByObjectId(Lornevel.Story.ActorId.FirstClueEtceteraKey)) {
				parameters.HighlightOnStart = true;
				parameters.DisableHighlightOnDialog = true;
				parameters.ActionsOnDialog.AddItemToGive(Lornevel.Story.ActorId.FirstClueEtceteraKey);
			}
			else {
				parameters.HighlightOnStart = false;
			}
		}
		else {
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	private void Awake ()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
	}

	private void OnDestroy ()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
	}

	/// <summary>
	/// Only the clue pickup matters here, and it triggers a loader check rather than the full
	/// initialize used for the quest below.
	/// </summary>
	private void OnItemCollected(ActorMessageArgs args) {
		if (args.actor.ActorId == Lornevel.Story.ActorId.FirstClueEtceteraKey) {
			Actor.ForceLoaderCheck();
		}
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.PA1_FindKeyEtcetera) {
			Actor.ForceInitialize();
		}
	}
}
