/*
 * Keeps Mauritz frozen at MauritzFrozenSpawn in Jismondi, with the frozen behaviour, until quest
 * PA4_DismantleTimeThiefTwo is completed. After that, SBP_Mauritz_Unfrozen_Loader is named as the
 * next state.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Mauritz_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_Mauritz_Unfrozen_Loader";  } }

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsCompleted(QuestId.PA4_DismantleTimeThiefTwo);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "MauritzFrozenSpawn";
		Actor.State.CurrentBehaviour = "SBP_FrozenBehaviour";
	}

	private void Awake()
	{
		// Pairs with the removal in OnDestroy, which uses the same message and type argument, so
		// the handler stops firing once this object is destroyed.
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		// Completions of other quests are ignored; this is the quest IsReadyForNextBehaviour
		// checks.
		if(args.quest.Id == (int)QuestId.PA4_DismantleTimeThiefTwo)
		{
			Actor.ForceInitialize();
		}
	}
}
