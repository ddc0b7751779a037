/// <summary>
/// Always-active loader for the dog: it spawns the dog at QDogSpawn in the Act 5 scene with the
/// intro behaviour and meeting dialog, and is ready once DA5_OntmoetingSnorduif has finished.
/// SetNextStoryState clears the loader and saves.
/// </summary>
public class SBD_QDog_IntroQDog_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return true; } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingSnorduif); } }
	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.DierieAct5SceneName;
		Actor.State.SpawnPoint = "QDogSpawn";
		Actor.State.CurrentBehaviour = "SBD_QDog_IntroQDog";
		Actor.State.CurrentDialog = DialogNames.DA5_OntmoetingFlapoorzwondje;
	}
	public override void SetNextStoryState ()
	{
		Actor.State.Loader = string.Empty;
		
		new Lornevel.Story.StateSaveRequest(Actor.State, false).Execute();
	}
}
