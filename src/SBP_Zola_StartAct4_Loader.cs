/*
 * Places the actor at Jangwa with no behaviour. When the find-stone quest is assigned, it hands
 * over to the find-entrance loader. A quest-assigned listener re-initializes the actor at that
 * moment, and only for that quest.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Zola_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_Zola_WantsYouToFindEntranceOrigin_Loader"; } }
	public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.PA4_FindStoneOriginalFire); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "ZolaSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}

	void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	/// <summary>
	/// Assignments of other quests are ignored; ids are compared as ints.
	/// </summary>
	private void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.PA4_FindStoneOriginalFire)
		{
			Actor.ForceInitialize();
		}
	}
}
