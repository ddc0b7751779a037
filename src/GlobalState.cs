using Lornevel;
using Lornevel.Story;

/// <summary>
/// The story-wide state (game object type "global", exactly one): the data version the story is at
/// and the seasonal events that are switched on.
/// </summary>
public class GlobalState : StoryState
{
	public GlobalState(JSONObject state, JSONObject data) : base(state, data)
	{
	}

	/// <summary>
	/// The story's data version; without a "latestversion" value it is the version this code writes.
	/// </summary>
	public int LatestVersion
	{
		get { return HasValue("latestversion") ? (int)GetNumber("latestversion") : CurrentVersion; }
	}

	public bool IsHalloweenActive { get { return GetBool("halloween"); } }

	public bool IsEasterActive { get { return GetBool("easter"); } }

	public bool IsChristmasActive { get { return GetBool("christmas"); } }

	public bool IsRedDevilsActive { get { return GetBool("reddevils"); } }
}
