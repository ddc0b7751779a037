/*
 * Holds the actor idle at the lab desk until AA2_GetIngredientsAntidoteOnsen is assigned. From
 * Awake until OnDestroy it listens for quest assignments. When the assigned quest's Id is 337, it
 * forces a loader check right then.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_VeiliGeit_StartAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get; } = "SBA_VeiliGeit_WantsYouToWarnNajade_Loader";

	public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA2_GetIngredientsAntidoteOnsen);

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
		Actor.State.SpawnPoint = "VeiliGeitKabinetDeskIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}

	private void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == 337)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
