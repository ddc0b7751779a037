/*
 * Keeps Monocle by the corridor door with a highlighted click dialog until that dialog has been
 * finished. After that, his behaviour is cleared. The loader moves to the end-of-act-2 loader once
 * the listen-to-audio-tape quest is completed.
 */
using Lornevel.Story;

public class SBA_Monocle_TellingYouSpeurneusIsAbsent_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Monocle_EndAct2_Loader";
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_MonocleSpeurneusAbsent);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// The dialog ending does not satisfy this; only completing the audio-tape quest does.
			return StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA2_ListenAudioTapeSaraCrashSpeurneus);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		this.Actor.State.SpawnPoint = "MonocleDoorEtceteraIdleSpawn";
		if (this.ActiveInStory)
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA2_MonocleSpeurneusAbsent;
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			// The forced evaluation after the dialog sees it finished, and ActiveInStory turns
			// false.
			defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		}
		else
		{
			// Reached once the dialog is finished, leaving Monocle at the same spawn point with no
			// behaviour.
			this.Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
