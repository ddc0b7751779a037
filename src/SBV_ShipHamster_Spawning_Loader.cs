using Lornevel.Story;
using UnityEngine.SceneManagement;

public class SBV_ShipHamster_Spawning_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			// Active only when the current scene is the swamp or the lava village.
			string currentScene = SceneManager.GetActiveScene().name;
			return currentScene == "VernieSwamp" || currentScene == "VernieLavaVillage";
		}
	}
	
	public override bool IsReadyForNextBehaviour
	{
		//this is the end of the behaviour, don't continue to the next story
		get { return false; }
	}

	public override void SetActiveStoryState()
	{
		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}

		Actor.State.CurrentBehaviour = "SBV_ShipHamster_Boat";
		// The scene comes from the active scene, so the boat spawns in whichever of the two is
		// loaded.
		Actor.State.CurrentScene = SceneManager.GetActiveScene().name;
		Actor.State.SpawnPoint = "BoatSpawn";
	}
	
	public override void SetNextStoryState()
	{
		//this is the end of the behaviour, don't continue to the next story
	}
}
