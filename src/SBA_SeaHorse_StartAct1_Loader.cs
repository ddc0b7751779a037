/*
 * Keeps the sea horse out of every scene in act 1 until the return-sea-lion quest is assigned,
 * then hands over to the waiting-for-anemones loader. Assigning the gather-anemones quest forces a
 * loader re-check at that moment.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_SeaHorse_StartAct1_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA1_ReturnSeaLion); }
    }

    public override void SetActiveStoryState()
    {
		// Empty scene and spawn point mean the actor is not placed anywhere.
		Actor.State.CurrentScene = string.Empty;
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
    }

    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_SeaHorse_WaitingForAnemones_Loader).Name; }
    }

    void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.AA1_GatherAnemones)
			Actor.ForceLoaderCheck();
	}
}
