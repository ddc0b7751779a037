/*
 * Loader for Flop while the sea lion is missing. It places him at FlopLabIdleSpawn in the abyss
 * with no behaviour, and is ready for the sea-lion-found loader once the return quest is
 * completed.
 */
using UnityEngine;

using Lornevel.Story;

public class SBA_Flop_MissingSeaLion_Loader : StoryBehaviourLoader 
{
	public SBA_Flop_MissingSeaLion_Loader ()
	{
	}

	override public bool IsReadyForNextBehaviour {
		get {
			return QuestMan.IsCompleted (QuestId.AA1_ReturnSeaLion);
		}
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.SpawnPoint = "FlopLabIdleSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
		Actor.State.CurrentBehaviour = string.Empty;
	}

	override protected string NextStoryStateLoader {
		get {
			return typeof(SBA_Flop_SeaLionFound_Loader).ToString ();
		}
	}
}
