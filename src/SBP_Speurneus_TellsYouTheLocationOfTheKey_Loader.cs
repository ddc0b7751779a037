/*
 * Places Speurneus at SpeurneusTentSpawn on PlanetapieJismondi. Until the
 * PA4_SpeurneusTimelock_Done dialog has finished, he is highlighted and a click plays that dialog,
 * with the highlight dropped once it starts. After the dialog he stands with no behaviour. The
 * loader hands over to the act 5 loader once the story's current act is past 4.
 */
using Lornevel.Story;

public class SBP_Speurneus_TellsYouTheLocationOfTheKey_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBP_Speurneus_StartAct5_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct > 4; }
	}

	protected override bool ActiveInStory
	{
		get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_SpeurneusTimelock_Done); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "SpeurneusTentSpawn";
		
		if (ActiveInStory)
		{
			var param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			param.OnClickDialog = DialogNames.PA4_SpeurneusTimelock_Done;
			param.HighlightOnStart = true;
			param.DisableHighlightOnDialog = true;
			param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
