/// <summary>
/// Places the actor at SolangeJungleTreeIdleSpawn in AquarieCosmicMountain. Until AA1_FindMusicBox
/// is completed, clicking her opens AA2_SolangeStoogeHydira. That dialog is highlighted only while
/// unfinished, and the highlight goes off once it starts. After the quest is completed she has no
/// behaviour. From act 3 the StartAct3 loader takes over.
/// </summary>
public class SBA_Solange_DoesNotTrustYou_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get; } = "SBA_Solange_StartAct3_Loader";

	protected override bool ActiveInStory => !QuestMan.IsCompleted(QuestId.AA1_FindMusicBox);

	public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 3;

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "SolangeJungleTreeIdleSpawn";
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA2_SolangeStoogeHydira;
			defaultStoryBehaviourParameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_SolangeStoogeHydira);
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
