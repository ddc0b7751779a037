/*
 * First loader for the cook. It places him at the cooking spawn in the refectorium with no
 * behaviour, and once the underwater gear quest is assigned it saves the gear-quest loader as his
 * loader.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_HapHamster_Intro_Loader : StoryBehaviourLoader 
{

	public SBA_HapHamster_Intro_Loader ()
	{
	}

	override protected bool ActiveInStory {
		get {
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.QuestMan.IsAssigned (QuestId.AA1_FindUnderwaterGear);
		}
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
		Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}

	public override void SetNextStoryState ()
	{
		Actor.State.Loader = typeof(SBA_HapHamster_FindUnderwaterGear_Loader).ToString ();
		StateSaveRequest.SaveState (Actor.State);
	}
}
