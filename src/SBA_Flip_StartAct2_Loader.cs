/*
 * Keeps the actor idle in the abyss until the FindOxibells quest is assigned. While the loader
 * exists, it listens for quest assignments and forces the actor to re-check its loader when that
 * quest arrives, so the handover happens right away.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Flip_StartAct2_Loader : StoryBehaviourLoader
{
	private const QuestId triggerQuest = QuestId.AA2_FindOxibells;

	protected override string NextStoryStateLoader
	{
		get { return "SBA_Flip_WantsToHelpWithTheOxibells_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsAssigned(QuestId.AA2_FindOxibells); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "FlipDinoIdleSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
		Actor.State.CurrentBehaviour = string.Empty;
	}

	void Awake()
	{
		// Added in Awake and removed in OnDestroy, so the handler lives exactly as long as this
		// component.
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}
	
	void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.AA2_FindOxibells)
			Actor.ForceLoaderCheck();
	}
}
