/// <summary>
/// The dragon baby waits in the classroom until act three begins.
/// </summary>
public class SBP_DragonBaby_StartAct2_Loader : StoryBehaviourLoader {
	
	protected override string NextStoryStateLoader {
		get {
			return "SBP_DragonBaby_StartAct3_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			// ready if DR machine is finished and new act has started
			return GameController.Story.CurrentAct > 2;
		}
	}

	public override void SetActiveStoryState () {
		Actor.State.SpawnPoint = "DragonBabySpawn";
		Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
