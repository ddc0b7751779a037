/*
 * Loader for the openable stage of the door. It places the door at DoorSpawn in the abyss scene
 * with the openable behaviour, and becomes ready once the actor's "Opened" flag is true.
 */
using UnityEngine;

using Lornevel.Story;

public class SBA_DecompressionChamberDoor_Openable_Loader : StoryBehaviourLoader
{

	public SBA_DecompressionChamberDoor_Openable_Loader ()
	{
	}

	override protected bool ActiveInStory {
		get {
			return true;
		}
	}

	override public bool IsReadyForNextBehaviour {
		get {
			return Actor.State.GetBool ("Opened");
		}
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
		Actor.State.SpawnPoint = "DoorSpawn";
		Actor.State.CurrentBehaviour = typeof(SBA_DecompressionChamberDoor_Openable).ToString ();
	}

	public override void SetNextStoryState ()
	{
		// Points the actor at the opened-door loader and saves the state at once.
		Actor.State.Loader = typeof(SBA_DecompressionChamberDoor_Opened_Loader).ToString ();
		StateSaveRequest.SaveState (Actor.State);
	}
}
