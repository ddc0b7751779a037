/*
 * Last loader for the door. It keeps the door in the abyss scene at DoorSpawn with the opened
 * behaviour, and IsReadyForNextBehaviour is always false, so SetNextStoryState stays empty.
 */
using UnityEngine;

using Lornevel.Story;

public class SBA_DecompressionChamberDoor_Opened_Loader : StoryBehaviourLoader
{

	public SBA_DecompressionChamberDoor_Opened_Loader ()
	{
	}

	override protected bool ActiveInStory {
		get {
			return true;
		}
	}

	override public bool IsReadyForNextBehaviour {
		get {
			return false;
		}
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
		Actor.State.SpawnPoint = "DoorSpawn";
		Actor.State.CurrentBehaviour = typeof(SBA_DecompressionChamberDoor_Opened).ToString ();
	}

	public override void SetNextStoryState ()
	{
	}
}
