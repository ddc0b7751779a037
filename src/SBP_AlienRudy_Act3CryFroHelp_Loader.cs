/*
 * Keeps the actor at the school with a highlighted click dialog until that dialog is finished,
 * then clears its scene, spawn and behaviour. It advances to the act 4 loader once the act number
 * exceeds 3.
 */
using Lornevel.Story;

public class SBP_AlienRudy_Act3CryFroHelp_Loader : StoryBehaviourLoader
{	
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 3;
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBP_AlienRudy_StartAct4_Loader";
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_AlienRudyCriesForHelp);
		}
	}

	public override void SetActiveStoryState()
	{
		if (ActiveInStory)
		{
			Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
			Actor.State.SpawnPoint = "AlienRudySpawn";

			DefaultStoryBehaviourParameters parameters =  ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			parameters.HighlightOnStart = true;
			parameters.OnClickDialog = DialogNames.PA3_AlienRudyCriesForHelp;
			// If the loader runs again after the dialog, ActiveInStory is now false and the else
			// branch removes the actor.
			parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			parameters.TeleportOnForceLoader = true;
		}
		else
		{
			Actor.State.CurrentScene = string.Empty;
			Actor.State.SpawnPoint = string.Empty;
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
