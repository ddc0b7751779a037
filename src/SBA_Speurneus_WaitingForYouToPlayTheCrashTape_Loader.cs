/*
 * Sits the actor at SpeurneusOnsenSittingSpawn with the AA2_SpeurneusListenAudioTapeSaraCrash
 * dialog on click. It attaches the tape-listening behaviour. It hands over once
 * AA2_ListenAudioTapeSaraCrashSpeurneus is completed.
 */
using Lornevel.Story;

public class SBA_Speurneus_WaitingForYouToPlayTheCrashTape_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get; } = "SBA_Speurneus_WantsToShareNewsAboutCrashTapeWithAras_Loader";

	public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA2_ListenAudioTapeSaraCrashSpeurneus);

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "SpeurneusOnsenSittingSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA2_SpeurneusListenAudioTapeSaraCrash;
		// A dialog on this actor forces a loader check instead of the default evaluation.
		defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		Actor.State.CurrentBehaviour = typeof(SBA_Speurneus_WaitingForYouToPlayTheCrashTape).Name;
	}
}
