/*
 * Loader for Flip after the sea lion is found. It places him at FlipDinoIdleSpawn in the abyss
 * with no behaviour, and is ready for the act-two loader once the current act is above 1.
 */
using UnityEngine;

using Lornevel.Story;

public class SBA_Flip_SeaLionFound_Loader : StoryBehaviourLoader
{

	public SBA_Flip_SeaLionFound_Loader ()
	{
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.CurrentAct > 1;
		}
	}

	override protected string NextStoryStateLoader {
		get {
			return typeof(SBA_Flip_StartAct2_Loader).ToString ();
		}
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.SpawnPoint = "FlipDinoIdleSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
