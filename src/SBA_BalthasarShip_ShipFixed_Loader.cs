/*
 * Places the fixed ship on the cosmic mountain and never advances, because IsReadyForNextBehaviour
 * always returns false.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_BalthasarShip_ShipFixed_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get { return false; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "BalthasarShipFixed";
		Actor.State.CurrentBehaviour = string.Empty;
		Actor.State.Prefab = "BalthasarShipFixed";
	}

	public override void SetNextStoryState()
	{
		// This sets the same prefab as SetActiveStoryState before the base call runs.
		Actor.State.Prefab = "BalthasarShipFixed";
		base.SetNextStoryState();
	}
}
