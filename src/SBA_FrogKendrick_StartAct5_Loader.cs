/// <summary>
/// Places Kendrick playing music in the Calypso bar at Port Aquas with no behaviour; readiness is
/// always false.
/// </summary>
public class SBA_FrogKendrick_StartAct5_Loader : StoryBehaviourLoader
{
	// No initial dialog

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return false;
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
		this.Actor.State.SpawnPoint = "FrogKendrickCalypsoBarPlayingMusicSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
	}
}
