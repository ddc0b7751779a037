/// <summary>
/// Marks the settings a player state is started with (PlayerController.SetState); each state reads
/// its own kind from PlayerControllerState.Parameters.
/// </summary>
public interface IPlayerControllerStateParameters
{
}
