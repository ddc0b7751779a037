/*
 * Shared idle state for the flamingos on the cosmic mountain, with the spawn point taken from each
 * subclass. They move on once the Calypso bar plan quest is done or the frog band prop is in the
 * backpack.
 */
using Lornevel.Story;

public abstract class SBA_Flamingo_Standing_Loader : StoryBehaviourLoader
{

	protected abstract string SpawnLocation { get; }

	/// <summary>
	/// Group 0 unless a subclass overrides it.
	/// </summary>
	protected virtual int OnelinerGroup { get { return 0; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.AA3_ExecuteActionPlanCalypsoBar) || GameController.Story.BackPack.ContainsActorByObjectId(ActorId.FrogBandProp); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = SpawnLocation;
		Actor.State.CurrentBehaviour = string.Empty;
		Actor.State.OnelinerGroup = OnelinerGroup;
	}
}
