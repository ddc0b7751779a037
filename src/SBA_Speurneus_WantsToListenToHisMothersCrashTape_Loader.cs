/*
 * Highlights the actor at the onsen with the same tape dialog the next stage uses, but attaches no
 * behaviour. Finishing that dialog moves the actor on to the waiting-for-tape loader.
 */
using Lornevel.Story;

public class SBA_Speurneus_WantsToListenToHisMothersCrashTape_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get; } = "SBA_Speurneus_WaitingForYouToPlayTheCrashTape_Loader";

	public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_SpeurneusListenAudioTapeSaraCrash);

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "SpeurneusOnsenSittingSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA2_SpeurneusListenAudioTapeSaraCrash;
		defaultStoryBehaviourParameters.HighlightOnStart = true;
		defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
		// The forced check lets IsReadyForNextBehaviour test this same dialog right after it.
		defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
	}
}
