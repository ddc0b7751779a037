/*
 * Places the Morten painting at PaintingMortenSpawn in Jismondi with no behaviour until the player
 * holds the Jismondi map or quest PA4_FindStoneOriginalFire is completed, then switches to
 * SBP_PaintingMorten_OnelinerOriginalFire_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_PaintingMorten_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_PaintingMorten_OnelinerOriginalFire_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get
		{
            // Either condition is enough: a completed quest with no map in the backpack still
            // returns true.
            return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.JismondiMap) || QuestMan.IsCompleted(QuestId.PA4_FindStoneOriginalFire);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "PaintingMortenSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}

	private void Awake()
	{
		// One listener per condition above; each calls Actor.ForceLoaderCheck only when its own
		// item or quest matches.
		Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnItemCollected(ActorMessageArgs args)
	{
		if(args.actor.ActorId == ActorId.JismondiMap)
		{
			Actor.ForceLoaderCheck();
		}
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if(args.quest.Id == (int)QuestId.PA4_FindStoneOriginalFire)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
