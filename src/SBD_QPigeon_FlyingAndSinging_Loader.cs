/// <summary>
/// Loader for the flying pigeon, active only after DA5_DealSpeurneus_SubmissieWaterballonnen has
/// finished. It spawns the pigeon at FlyingQPigeonSpawn in the Act 5 scene with no dialog and is
/// never ready to advance. SetNextStoryState clears the loader and saves through
/// StateSaveRequest.SaveState.
/// </summary>
public class SBD_QPigeon_FlyingAndSinging_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_DealSpeurneus_SubmissieWaterballonnen); } }
	public override bool IsReadyForNextBehaviour { get { return false; } }
	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.DierieAct5SceneName;
		Actor.State.SpawnPoint = "FlyingQPigeonSpawn";
		Actor.State.CurrentBehaviour = "SBD_QPigeon_FlyingAndSinging";
		Actor.State.CurrentDialog = string.Empty;		
	}
	public override void SetNextStoryState ()
	{
		Actor.State.Loader = string.Empty;
		
		Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
