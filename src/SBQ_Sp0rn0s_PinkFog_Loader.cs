/*
 * Shows the pink-fog conversation in the initial scene only during act 2 and only after the heron
 * motor-part dialog has finished, with a highlighted click dialog. Before that dialog or outside
 * act 2 the behaviour is cleared. Any act above 2 makes the loader ready for the next mission
 * loader.
 */
using UnityEngine;
using Lornevel;

using Lornevel.Story;

public class SBQ_Sp0rn0s_PinkFog_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			Lornevel.Story.Story story = GameController.Story;
			// Example: act 3 with the dialog finished gives inactive but ready; act 2 before the
			// dialog gives inactive and not ready.
			return story.DialogMan.IsDialogFinished(DialogNames.QA2_HeronMotorPart) && story.CurrentAct == 2;
		}
	}
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct > 2; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.InitiaSceneName;
		Actor.State.SpawnPoint = "Sp0rn0sAboutKwetonsSpawn0";

		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}

		var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		behaviourParameters.HighlightOnStart = true;
		behaviourParameters.DisableHighlightOnDialog = true;
		behaviourParameters.OnClickDialog = DialogNames.QA2_SpeurneusRozeMist;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBQ_Sp0rn0s_GiveMissionMakeDroedelbath_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
