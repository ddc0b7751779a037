/*
 * String keys that broadcasters and listeners share through the messenger. PlayerDead carries the
 * death itself. PlayerCrashed and PlayerDrowned follow it to pick the sound.
 */
using UnityEngine;

public static class RiskyRescueMessages {
	public static readonly string GameStarted = "RiskyRescue started";

	public static readonly string PlayerCreated = "RiskyRescue Player created";
	public static readonly string PlayFieldUpdated = "RiskyRescue Play field updated";
	public static readonly string PlayerDead = "RiskyRescue Player has had an unfortunate accident.";
	public static readonly string PlayerCrashed = "RiskyRescue Player has crashed into an object on the beach.";
	public static readonly string PlayerDrowned = "RiskyRescue Player has fallen in the deepblue ocean.";
	public static readonly string GameTick = "RiskyRescue Game Tick";
	public static readonly string CheckpointReached = "RiskyRescue Checkpoint reached";

	public static readonly string GameEnded = "RiskyRescue game over";

	public static readonly string PlayerJumps = "RiskyRescue player jumps";
	public static readonly string PlayerSetsAStep = "RiskyRescue player has placed a foot on the ground.";

	/// <summary>
	/// Broadcast with the dolphin as its argument, before the dolphin switches state.
	/// </summary>
	public static readonly string DolphinWarning = "RiskyRescue Dolphin Warning";
}
