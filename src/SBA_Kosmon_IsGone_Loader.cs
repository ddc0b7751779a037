/// <summary>
/// Clears the actor's scene, spawn point and behaviour for the rest of act 2, and hands over once
/// act 3 begins.
/// </summary>
public class SBA_Kosmon_IsGone_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_Kosmon_StartAct3_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct >= 3; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = string.Empty;
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
