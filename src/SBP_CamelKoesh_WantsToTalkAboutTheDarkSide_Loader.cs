/*
 * Puts the camel at its regular Jangwa spawn, highlighted from the start, with a click dialog
 * about the dark side. Ending that dialog gives the waterbag and forces the loader. The loader
 * then finds the dialog finished and moves on to the end-of-act-two loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_CamelKoesh_WantsToTalkAboutTheDarkSide_Loader : StoryBehaviourLoader {
	
	protected override string NextStoryStateLoader {
		get {
			return "SBP_CamelKoesh_EndAct2_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_KoeshTalksDarkSide);
		}
	}

	public override void SetActiveStoryState () {
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "CamelKoeshSpawn";
		var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.PA2_KoeshTalksDarkSide;
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;
		parameters.ActionsOnDialog.AddItemToGive(ActorId.Waterbag);
		parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
	}
}
