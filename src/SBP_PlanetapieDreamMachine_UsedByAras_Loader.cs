/*
 * Leaves the dream machine at its spawn with no behaviour until the find-dream-sleepers quest is
 * completed. A quest-completed listener, held from Awake to OnDestroy, forces the actor to
 * initialize when that quest finishes.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_PlanetapieDreamMachine_UsedByAras_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_PlanetapieDreamMachine_GiveDream_Loader"; } }

	public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA1_FindDreamSleepers); } }

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint   = "DreamMachine";
		Actor.State.CurrentBehaviour = string.Empty;
	}

	private void Awake ()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		// Completions of other quests are ignored.
		if (args.quest.Id == (int)QuestId.PA1_FindDreamSleepers) {
			Actor.ForceInitialize();
		}
	}
}
