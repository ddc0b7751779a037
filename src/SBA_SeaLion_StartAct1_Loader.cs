/*
 * Keeps the sea lion out of every scene, with empty scene, spawn and behaviour, until the
 * return-sea-lion quest is assigned. A quest-assigned listener, added in Awake and removed in
 * OnDestroy, forces a loader check the moment that quest is assigned.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_SeaLion_StartAct1_Loader : StoryBehaviourLoader
{

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA1_ReturnSeaLion);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = string.Empty;
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_SeaLion_GivesQuestRemoveAnemones_Loader";
		}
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
		// The message carries an int id, so the enum is cast for the comparison; every other quest
		// assignment is ignored.
		if (args.quest.Id == (int)QuestId.AA1_ReturnSeaLion)
		{
			base.Actor.ForceLoaderCheck();
		}
	}
}
