/*
 * Final door state: it never advances and always loads open at its ice-world spawn.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_BlueCorridorDoor_DoorIsOpen_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get { return false; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "BlueCorridorDoorSpawn";
		Actor.State.CurrentBehaviour = "SBA_BlueCorridorDoor_DoorIsOpen";
	}
}
