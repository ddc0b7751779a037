/// <summary>
/// Keeps the actor idle at VeiliGeitKabinetDeskIdleSpawn in the aquatic lab with no behaviour. Once
/// AA2_ClearWaterOnsen is completed, the eavesdrop loader follows.
/// </summary>
public class SBA_VeiliGeit_NajadeIsBack_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get; } = "SBA_VeiliGeit_WantsYouToEavesdrop_Loader";

	protected override bool ActiveInStory => !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_VeiliGeitNajadeAndHydiraSisters);

	public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA2_ClearWaterOnsen);

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
		Actor.State.SpawnPoint = "VeiliGeitKabinetDeskIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
