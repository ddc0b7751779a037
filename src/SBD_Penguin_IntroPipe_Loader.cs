/// <summary>
/// Loader for the penguin in the Act 5 ApenSalon scene: active until DA5_FinishWaterSlide is
/// completed and never ready to advance. Both branches use the same spawn point; when inactive, the
/// behaviour and dialog are cleared. SetNextStoryState clears the loader and saves the state.
/// </summary>
public class SBD_Penguin_IntroPipe_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return !GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FinishWaterSlide); } }
	public override bool IsReadyForNextBehaviour { get { return false; } }
	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.DierieAct5ApenSalonSceneName;
		if (ActiveInStory)
		{
			Actor.State.SpawnPoint = "MonkeyStartSpawn";
			Actor.State.CurrentBehaviour = "SBD_Penguin_IntroPipe";
			Actor.State.CurrentDialog = DialogNames.DA5_PinguinGeeftMissie;
		}
		else
		{
			Actor.State.SpawnPoint = "MonkeyStartSpawn";
			Actor.State.CurrentBehaviour = string.Empty;
			Actor.State.CurrentDialog = string.Empty;
		}
	}
	public override void SetNextStoryState ()
	{
		Actor.State.Loader = string.Empty;
		
		new Lornevel.Story.StateSaveRequest(Actor.State, false).Execute();
	}
}
