/*
 * Holds the camel idle at its regular Jangwa spawn with no behaviour until the story reaches act 3
 * or later, then hands over to the act-three loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_CamelKoesh_EndAct2_Loader : StoryBehaviourLoader {

	protected override string NextStoryStateLoader {
		get {
			return "SBP_CamelKoesh_StartAct3_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			// ready if we have the start of the new act
			return GameController.Story.CurrentAct > 2;
		}
	}

	public override void SetActiveStoryState () {
		this.Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		this.Actor.State.SpawnPoint = "CamelKoeshSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
	}
}
