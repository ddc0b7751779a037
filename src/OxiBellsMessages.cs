using UnityEngine;

/// <summary>
/// Message keys for the shared messenger; listeners match these exact string values.
/// </summary>
public static class OxiBellsMessages
{
	public static readonly string GridDone = "Grid added rows if necessary";
	public static readonly string FishArrived = "Fish arrived, load gun";
	public static readonly string DolphinReloaded = "Dolphin put new bell in canon";
}
