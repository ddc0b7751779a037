using System.Linq;
using Lornevel;
using Lornevel.Story;

/// <summary>
/// The state of one story world (game object type "level", named after the story, e.g. "Dierie"):
/// the act<N>finished flags and the taxi checkpoints the player discovered.
/// </summary>
public class LevelState : StoryState
{
	private static readonly string checkpointsKey = "taxipoints";

	public LevelState(JSONObject state, JSONObject data) : base(state, data)
	{
	}

	public bool IsDiscovered(string checkpoint)
	{
		return GetArrayEnumerable(checkpointsKey).Any(v => v.Type == JSONValueType.String && v.Str == checkpoint);
	}

	/// <summary>
	/// Adds the checkpoint to the discovered ones and queues the state in the request; a checkpoint
	/// that is already known changes nothing.
	/// </summary>
	public void DiscoverCheckpoint(string checkpoint, StateSaveRequest request)
	{
		if (IsDiscovered(checkpoint))
			return;

		AddArrayValue(checkpointsKey, checkpoint);
		request.Add(this, false);
	}
}
