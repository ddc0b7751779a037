/*
 * Leaves Morten with an empty scene, spawn point and behaviour until quest
 * PA3_RemoveTelepolserAlienRudy is completed, then hands over to
 * SBP_Morten_CallsTheTimeThiefs_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Morten_StartAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBP_Morten_CallsTheTimeThiefs_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsCompleted(QuestId.PA3_RemoveTelepolserAlienRudy);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = string.Empty;
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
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
		// Completions of other quests are ignored; only this one, the quest
		// IsReadyForNextBehaviour tests, calls Actor.ForceInitialize.
		if(args.quest.Id == (int)QuestId.PA3_RemoveTelepolserAlienRudy)
		{
			Actor.ForceInitialize();
		}
	}
}
