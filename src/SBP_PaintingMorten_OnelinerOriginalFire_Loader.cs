/*
 * Final state for the Morten painting: it stays at PaintingMortenSpawn in Jismondi with the
 * oneliner behaviour while PA4_FindStoneOriginalFire is open, and with no behaviour afterwards.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_PaintingMorten_OnelinerOriginalFire_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// Always false, so this state never reports itself ready and names no NextStoryStateLoader.
	/// </summary>
	public override bool IsReadyForNextBehaviour { get { return false; } }

	protected override bool ActiveInStory
	{
		get { return !QuestMan.IsCompleted(QuestId.PA4_FindStoneOriginalFire); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "PaintingMortenSpawn";
		if(ActiveInStory)
		{
			Actor.State.CurrentBehaviour = "SBP_PaintingMorten_OnelinerOriginalFire";
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	private void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		// Completing the quest flips ActiveInStory to false, so a loader check is requested to
		// pick the empty behaviour.
		if(args.quest.Id == (int)QuestId.PA4_FindStoneOriginalFire)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
