/// <summary>
/// Player state ids by the name of their state class, for PlayerController.SetState.
/// </summary>
public static class PlayerControllerStates
{
    /// <summary>
    /// Passed to SetState without parameters while states are on the stack, this id pops down to
    /// the bottom state instead of pushing a new one.
    /// </summary>
    public const short DefaultPlayerState = PlayerStateType.Default;
    public const short SuspendState = PlayerStateType.Suspended;
    public const short SecretiaState = PlayerStateType.Secretia;
    public const short DancingState = PlayerStateType.Dancing;
    public const short DivingState = PlayerStateType.Diving;
    public const short NaftoflexState = PlayerStateType.Naftoflex;
    public const short TeleportState = PlayerStateType.Teleport;
    public const short CondorHeightState = PlayerStateType.CondorHeight;
    public const short InSceneMiniscopeState = PlayerStateType.InSceneMiniscope;
    public const short TrapdoorMazeState = PlayerStateType.TrapdoorMaze;
    public const short FollowPathState = PlayerStateType.FollowPath;
    /// <summary>
    /// Named after the class the controller creates for the ReverseRainDance id; the created
    /// state's RequestedId holds this value.
    /// </summary>
    public const short AntiRainDanceState = PlayerStateType.ReverseRainDance;
}
