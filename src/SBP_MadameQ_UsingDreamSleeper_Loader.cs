/*
 * Keeps Madame Q at the dreamer spawn by the dream machine with no behaviour until the Lycia
 * switch-on quest is completed. The quest-completed listener lives from Awake to OnDestroy. It
 * reacts only to that same quest, which is also the readiness test, by forcing the actor to
 * initialize again.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_MadameQ_UsingDreamSleeper_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_MadameQ_StandingAtDreamMachine_Loader"; } }

	public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA1_SwitchOnLycia); } }

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint   = "MadameQDreamerDreamMachineSpawn";

		Actor.State.CurrentBehaviour = string.Empty;
	}

	private void Awake ()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
	}

	private void OnDestroy ()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
	}

	private void OnQuestComplete(QuestMessageArgs args) {
		if (args.quest.Id == (int)QuestId.PA1_SwitchOnLycia) {
			Actor.ForceInitialize();
		}
	}
}
