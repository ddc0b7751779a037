/// <summary>
/// Keeps Alfons in the lava village with the gluestone-waiting behaviour while the dam quest is
/// active, and with no behaviour otherwise. Completing that quest triggers a loader check, so the
/// behaviour is re-evaluated at once. The loader hands on to the leak mission once the volcano
/// quest is assigned.
/// </summary>
public class SBV_Alfons_WaitingForGluestones_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => "SBV_Alfons_GiveMissionFixLeak_Loader";
	protected override bool ActiveInStory { get { return GameController.Story.QuestMan.IsActive(QuestId.VA3_BuildDam); } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA5_TurnOnVulcano); } }

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "AlfonsSpawn";
		Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;

		Actor.State.CurrentBehaviour = ActiveInStory ? "SBV_Alfons_WaitingForGluestones" : string.Empty;
	}

	private void Awake()
	{
		Lornevel.Messenger.AddListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);

	}

	private void OnDestroy()
	{
		Lornevel.Messenger.RemoveListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnQuestCompleted(Lornevel.Story.QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.VA3_BuildDam)
			Actor.ForceLoaderCheck();
	}
}
