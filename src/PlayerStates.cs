/// <summary>
/// Player state ids by what the player does, for PlayerController.SetState.
/// </summary>
public static class PlayerStates
{
    public const short Default = PlayerStateType.Default;
    /// <summary>
    /// Pushing this id holds the player still; Resume pops the topmost state reporting this id, and
    /// one pushed without parameters also ends when a load screen is done.
    /// </summary>
    public const short Suspended = PlayerStateType.Suspended;
    public const short Secretia = PlayerStateType.Secretia;
    public const short Dancing = PlayerStateType.Dancing;
    public const short Diving = PlayerStateType.Diving;
    public const short Naftoflex = PlayerStateType.Naftoflex;
    public const short Teleport = PlayerStateType.Teleport;
    public const short CondorHeight = PlayerStateType.CondorHeight;
    public const short InSceneMiniscope = PlayerStateType.InSceneMiniscope;
    public const short TrapdoorMaze = PlayerStateType.TrapdoorMaze;
    public const short FollowPath = PlayerStateType.FollowPath;
    /// <summary>
    /// SetState creates an AntiRainDanceState for this id.
    /// </summary>
    public const short ReverseRainDance = PlayerStateType.ReverseRainDance;
}
