/// <summary>
/// Keeps the foam-ball behaviour on this actor until quest BA4_OstrichFoamEgg is completed, at a
/// fixed scene, dialog and spawn point. IsReadyForNextBehaviour is always false and
/// SetNextStoryState is empty, so this loader sets no following loader.
/// </summary>
public class SBB_Ostrich_Foamball_Loader : StoryBehaviourLoader
{
	#region StoryBehaviourLoader Overrides

	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.QuestMan.IsCompleted(QuestId.BA4_OstrichFoamEgg);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return false;
		}
	}

	public override void SetActiveStoryState()
	{
		if (GameController.Story.QuestMan.IsCompleted(QuestId.BA4_RepairWaterfall))
		{
			// OnelinerGroup becomes 1 once BA4_RepairWaterfall is completed; otherwise it keeps
			// whatever value the state already holds.
			Actor.State.OnelinerGroup = 1;
		}

		Actor.State.CurrentScene = GlobalNames.BoomenieEntranceSceneName;
		Actor.State.CurrentDialog = DialogNames.BA4_StruisvogelsBruisbalei;
		Actor.State.SpawnPoint = "OstrichFoamballSpawn";
		// After the quest completes, the behaviour name is empty while scene, dialog and spawn
		// point are still set.
		Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Ostrich_FoamBall" : string.Empty;
	}

	public override void SetNextStoryState()
	{

	}
	#endregion
}
