/// <summary>
/// Keeps Elov in no scene, with no spawn or behaviour, until act 3 or later, when the act-three
/// loader takes over.
/// </summary>
public class SBP_Elov_EndAct2_Loader : StoryBehaviourLoader {

	protected override string NextStoryStateLoader {
		get {
			return "SBP_Elov_StartAct3_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.CurrentAct > 2;
		}
	}

	public override void SetActiveStoryState () {
		// disabled in pregame
		Actor.State.CurrentScene = string.Empty;
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
