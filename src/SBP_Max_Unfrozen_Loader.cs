/*
 * Shows Max unfrozen at MaxSpawn in Jismondi with no behaviour until quest
 * PA4_MakeFireHoopAndStage is assigned, then hands over to SBP_Max_WantsToIntroduceHimself_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Max_Unfrozen_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBP_Max_WantsToIntroduceHimself_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsAssigned(QuestId.PA4_MakeFireHoopAndStage);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "MaxSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}

	private void Awake()
	{
		// Listens for QuestAssigned rather than QuestCompleted, because readiness depends on the
		// quest being assigned. The handler calls ForceLoaderCheck, not ForceInitialize.
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		if(args.quest.Id == (int)QuestId.PA4_MakeFireHoopAndStage)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
