/*
 * Safe state during the music-box search. Default parameters are always applied, and while the
 * find-Kosmon quest is assigned the safe accepts the spybond key without forcing a loader check
 * and runs the opening behaviour. The loader advances once find-music-box completes. From act 2 on
 * it also listens for quest assignments, and assigning fix-Kosmon-teleporter forces a loader
 * re-check.
 */
using Lornevel.Story;

public class SBA_SafeSpybond_OpeningSafe_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return typeof(SBA_SafeSpybond_SafeIsOpen_Loader).Name; }
	}

	protected override bool ActiveInStory
	{
		get { return QuestMan.IsAssigned(QuestId.AA2_FindKosmon); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.AA1_FindMusicBox); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
		Actor.State.SpawnPoint = "SafeSpybondSpawn";

		var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		if (ActiveInStory)
		{
			parameters.UseIconItem = ActorId.KeySpybond;
            parameters.ForceLoaderOnItem = false;
			Actor.State.CurrentBehaviour = typeof(SBA_SafeSpybond_OpeningSafe).Name;
		}
	}

    void Awake()
	{
		// The act is read once in Awake, so a component created in act 1 never subscribes.
		if (GameController.Story.CurrentAct >= 2)
			Lornevel.Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	void OnDestroy()
	{
		Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.AA2_FixKosmonTeleporter)
			Actor.ForceLoaderCheck();
	}
}
