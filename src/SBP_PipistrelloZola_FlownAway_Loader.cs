/// <summary>
/// Terminal state with empty scene, spawn and behaviour; readiness is always false, so nothing
/// follows.
/// </summary>
public class SBP_PipistrelloZola_FlownAway_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return false; } }

	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = string.Empty;
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
