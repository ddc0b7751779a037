/*
 * Keeps the actor at VeiliGeitKabinetDeskIdleSpawn in the aquatic lab, with the
 * AA2_VeiliGeitNajadeAndHydiraSisters dialog on click. It hands over once
 * AA2_GetIngredientsAntidoteOnsen is completed.
 */
using Lornevel.Story;

public class SBA_VeiliGeit_NajadeAndHydiraTalking_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get; } = "SBA_VeiliGeit_NajadeIsBack_Loader";

	protected override bool ActiveInStory => !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_VeiliGeitNajadeAndHydiraSisters);

	public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA2_GetIngredientsAntidoteOnsen);

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
		Actor.State.SpawnPoint = "VeiliGeitKabinetDeskIdleSpawn";
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA2_VeiliGeitNajadeAndHydiraSisters;
		defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		// The dialog stays clickable after it has been finished. Only the highlight depends on it
		// being unfinished, and the highlight goes off when it starts.
		if (ActiveInStory)
		{
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
		}
	}
}
