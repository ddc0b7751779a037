using Lornevel;
using Lornevel.Story;

/// <summary>
/// The player's story state (game object type "player", exactly one): flags such as tutorialDone,
/// the last save point and votes. The constants are the player controller state ids (PlayerStateType)
/// under the names the player code uses for them.
/// </summary>
public class PlayerState : StoryState
{
	public const short Default = PlayerStateType.Default;
	public const short Inactive = PlayerStateType.Suspended;
	public const short Dance = PlayerStateType.Dancing;
	public const short Dancing = PlayerStateType.Dancing;
	public const short Diving = PlayerStateType.Diving;
	public const short FollowPath = PlayerStateType.FollowPath;
	public const short InSceneMiniScope = PlayerStateType.InSceneMiniscope;
	public const short InWaterCar = PlayerStateType.Naftoflex;
	public const short NAFTOFLEX = PlayerStateType.Naftoflex;

	public PlayerState(JSONObject state, JSONObject data) : base(state, data)
	{
	}
}
