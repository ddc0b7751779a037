/*
 * Places Sara at the Jangwa crash site spawn with no behaviour and oneliner group 1. The loader is
 * ready once the hacking-device quest is assigned.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Sara_AtCrashSite_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_Sara_WantsYouToFindDreamMachineBlueprint_Loader"; } }

	/// <summary>
	/// Readiness tests the quest, while the listener below watches only the Zola tablet pickup and
	/// then forces a loader check.
	/// </summary>
	public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.PA1_MakeHackingDevice); } }

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint   = "SaraSpawn";

		Actor.State.CurrentBehaviour = string.Empty;
		Actor.State.OnelinerGroup = 1;
	}

	private void Awake ()
	{
		Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
	}

	private void OnItemCollected(ActorMessageArgs args)
	{
		// Items other than the Zola tablet are ignored.
		if (args.actor.ActorId == Lornevel.Story.ActorId.TabletZola) {
			Actor.ForceLoaderCheck();
		}
	}
}
