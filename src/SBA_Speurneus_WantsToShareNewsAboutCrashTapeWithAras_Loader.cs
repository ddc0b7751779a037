/*
 * Sits the actor at SpeurneusOnsenSittingSpawn. Before AA2_RecoverHarpFromHydira is assigned,
 * clicking opens AA2_SpeurneusAudioToAras and attaches the cutscene behaviour. Once the quest is
 * assigned, the actor has no behaviour. Completing the quest hands over to the Hydira-warning
 * loader.
 */
using Lornevel.Story;

public class SBA_Speurneus_WantsToShareNewsAboutCrashTapeWithAras_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get; } = "SBA_Speurneus_WarnsAboutHydira_Loader";

	protected override bool ActiveInStory => !QuestMan.IsAssigned(QuestId.AA2_RecoverHarpFromHydira);

	public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA2_RecoverHarpFromHydira);

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "SpeurneusOnsenSittingSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		// The cutscene behaviour assigns the quest itself, so after it runs, the next loader pass
		// takes the empty-behaviour branch.
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA2_SpeurneusAudioToAras;
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			Actor.State.CurrentBehaviour = typeof(SBA_Speurneus_WantsToShareNewsAboutCrashTapeWithAras).Name;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
