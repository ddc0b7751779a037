/// <summary>
/// Keeps the actor in the Etcetera scene with an empty spawn point and no behaviour. From act 3 the
/// StartAct3 loader takes over.
/// </summary>
public class SBA_Speurneus_AtEtCeteraWantsAmulet_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get; } = "SBA_Speurneus_StartAct3_Loader";

	public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 3;

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
