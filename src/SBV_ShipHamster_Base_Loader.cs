/// <summary>
/// Shared placement for the ship hamster loaders; it never reports ready on its own, so subclasses
/// supply the readiness test.
/// </summary>
public class SBV_ShipHamster_Base_Loader : StoryBehaviourLoader
{
	private readonly string Spawn = "ShipHamsterSpawn";
	private readonly string DefaultScene = "VernieSwamp";

	public override bool IsReadyForNextBehaviour => false;

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = DefaultScene;
		Actor.State.SpawnPoint = Spawn;

		// For example, an active scene of VernieLavaVillage keeps him there, while any other scene
		// leaves him in VernieSwamp.
		var activeScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

		if (activeScene == "VernieSwamp" || activeScene == "VernieLavaVillage")
			Actor.State.CurrentScene = activeScene;
	}
}
