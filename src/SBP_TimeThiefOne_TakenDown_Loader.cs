/*
 * Holds the defeated time thief at its taken-down spawn with no behaviour until
 * PA2_DismantleTimeThermosOne is assigned. Then it advances to the dismantle loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_TimeThiefOne_TakenDown_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBP_TimeThiefOne_ReadyToDismantle_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsAssigned(QuestId.PA2_DismantleTimeThermosOne); }
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		this.Actor.State.SpawnPoint = "TimeThiefOneTakenDownSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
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
    /// Quest ids arrive as ints, so the enum is cast for the comparison; every other quest is
    /// ignored.
    /// </summary>
    void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA2_DismantleTimeThermosOne)
        {
            this.Actor.ForceLoaderCheck();
        }
    }
}
