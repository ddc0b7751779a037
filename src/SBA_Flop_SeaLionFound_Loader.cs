/*
 * Loader for Flop after the sea lion is found. It places him at FlopDinoIdleSpawn in the abyss
 * with no behaviour, and is ready for the act-two loader once the current act is above 1.
 */
using UnityEngine;

using Lornevel.Story;

public class SBA_Flop_SeaLionFound_Loader : StoryBehaviourLoader
{

	public SBA_Flop_SeaLionFound_Loader ()
	{
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.CurrentAct > 1;
		}
	}

	override protected string NextStoryStateLoader {
		get {
			return typeof(SBA_Flop_StartAct2_Loader).ToString ();
		}
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
		Actor.State.SpawnPoint = "FlopDinoIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
