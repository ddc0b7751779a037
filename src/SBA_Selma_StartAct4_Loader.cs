/*
 * Clears Selma's scene, spawn point and behaviour until AA4_GetSpeurneusDry is assigned. The
 * quest-assigned listener forces a loader check only for quest id 364.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Selma_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Selma_WantsYouToLightQulliq_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsAssigned(QuestId.AA4_GetSpeurneusDry);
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
		// Registered here and removed in OnDestroy so that both calls stay in step.
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == 364)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
