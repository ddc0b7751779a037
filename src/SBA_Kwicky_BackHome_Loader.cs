/// <summary>
/// Last state in this chain: it removes the actor from every scene and spawn, sets no behaviour,
/// and never reports ready.
/// </summary>
public class SBA_Kwicky_BackHome_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour => false;

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = string.Empty;
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
