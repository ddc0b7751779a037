/*
 * Places Kosmon in the corridor with the intro behaviour until the petrol quest exists. The
 * intro's dialog assigns that quest. That flips ActiveInStory off and IsReadyForNextBehaviour on
 * at the same moment, and the next loader is the MiniTelepolser one.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_Kosmon_Intro_Loader : StoryBehaviourLoader {
	/// <summary>
	/// This is the exact inverse of IsReadyForNextBehaviour, so the loader can never be active and
	/// ready at once.
	/// </summary>
	protected override bool ActiveInStory {
		get {
			return !GameController.Story.QuestMan.IsAssigned(QuestId.VA1_CollectPetrol);
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_CollectPetrol);
		}
	}

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		Actor.State.SpawnPoint = "KosmonVernieSpawn";
		Actor.State.CurrentBehaviour = "SBV_Kosmon_Intro";
	}

	public override void SetNextStoryState() {
		Actor.State.Loader = "SBV_Kosmon_MiniTelepolser_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
