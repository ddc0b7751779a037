/*
 * Opening loader for Flop in act one. It sets scene, spawn point and behaviour to empty strings,
 * and is ready for the missing-sea-lion loader once the stonefish antidote quest is completed.
 */
using UnityEngine;

using Lornevel.Story;

public class SBA_Flop_StartAct1_Loader : StoryBehaviourLoader 
{
	public SBA_Flop_StartAct1_Loader ()
	{
	}

	override public bool IsReadyForNextBehaviour {
		get {
			return QuestMan.IsCompleted (QuestId.AA1_GetAntidoteStonefish);
		}
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentScene = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
	}

	override protected string NextStoryStateLoader {
		get {
			return typeof(SBA_Flop_MissingSeaLion_Loader).ToString ();
		}
	}
}
