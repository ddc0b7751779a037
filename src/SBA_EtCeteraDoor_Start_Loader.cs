/*
 * First loader for the corridor door. It places the door at EtCeteraDoorSpawn and hands over to
 * the visit loader once the visit quest is assigned.
 */
using UnityEngine;

using Lornevel.Story;

public class SBA_EtCeteraDoor_Start_Loader : StoryBehaviourLoader
{

	public SBA_EtCeteraDoor_Start_Loader ()
	{
	}

	override protected bool ActiveInStory {
		get {
			return true;
		}
	}

	override public bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.QuestMan.IsAssigned (QuestId.AA1_VisitSpeurneus);
		}
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
		Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		// The behaviour is named by a string literal, not typeof, so renaming that class will not
		// update this value.
		Actor.State.CurrentBehaviour = "SBA_EtCeteraDoor_SpeurneusNotThere";
	}

	public override void SetNextStoryState ()
	{
		Actor.State.Loader = typeof(SBA_EtCeteraDoor_VisitSpeurneus_Loader).ToString ();
		StateSaveRequest.SaveState (Actor.State);
	}
}
