/*
 * While AA2_LearnReversedRainDance is not completed, places the actor at the twist spawn in
 * Discotheca with the rain dance dialog and the teaching behaviour. Assigning
 * AA2_ListenAudioTapeSaraCrashSpeurneus hands over to the next loader.
 */
using Lornevel.Story;

public class SBA_Speurneus_WantsToTeachTheRaindance_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get; } = "SBA_Speurneus_WantsToListenToHisMothersCrashTape_Loader";

	protected override bool ActiveInStory => !QuestMan.IsCompleted(QuestId.AA2_LearnReversedRainDance);

	public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA2_ListenAudioTapeSaraCrashSpeurneus);

	public override void SetActiveStoryState()
	{
		if (ActiveInStory)
		{
			Actor.State.SpawnPoint = "SpeurneusDoingTwistSpawn";
			Actor.State.CurrentScene = GlobalNames.DiscothecaSceneName;
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA2_SpeurneusRainDance;
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			Actor.State.CurrentBehaviour = typeof(SBA_Speurneus_WantsToTeachTheRaindance).Name;
		}
		else
		{
			// Between learning the dance and the tape quest being assigned, the actor has an empty
			// scene, spawn point and behaviour.
			Actor.State.SpawnPoint = string.Empty;
			Actor.State.CurrentScene = string.Empty;
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
