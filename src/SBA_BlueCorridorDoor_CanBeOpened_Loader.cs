/*
 * Gives the ice-world blue corridor door its openable behaviour until the aquamarine extraction
 * quest is assigned, then moves to the open-door state.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_BlueCorridorDoor_CanBeOpened_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
    {
		get { return "SBA_BlueCorridorDoor_DoorIsOpen_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsAssigned(QuestId.AA4_ExtractAquamarinesFromIce); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "BlueCorridorDoorSpawn";
		Actor.State.CurrentBehaviour = "SBA_BlueCorridorDoor_CanBeOpened";
	}
}
