/// <summary>
/// The values that place an actor in the story: where it stands, what it does and what it says.
/// Story behaviour loaders set them through this view of the actor's state (ActorState).
/// </summary>
public interface ActorStoryParameter
{
	string CurrentScene { get; set; }

	string SpawnPoint { get; set; }

	string CurrentBehaviour { get; set; }

	string CurrentDialog { get; set; }

	int OnelinerGroup { get; set; }
}
