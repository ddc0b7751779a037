/*
 * Starts the runner minigame when the player enters this trigger, passes the win and lose
 * destinations in a StraatjeParams asset, and then destroys itself so it can start only once.
 */
using Lornevel;
using UnityEngine;

public class RunnerGameMinigameStarter : MonoBehaviour
{
	public string MiniGameScene = string.Empty;

	[Header("Empty scene name = Current Scene")]
	public string TargetSceneWon = string.Empty;
	public string TargetSceneLost = string.Empty;
	
	public string TargetSpawnMinigameWon = string.Empty;
	public string TargetSpawnMinigameLost = string.Empty;

	private void OnTriggerEnter(Collider other)
	{
		// Empty targets are written back into the fields with the current scene on the first
		// trigger entry by any collider.
		if (string.IsNullOrEmpty(TargetSceneWon))
			TargetSceneWon = GameController.Instance.CurrentScene;

		if (string.IsNullOrEmpty(TargetSceneLost))
			TargetSceneLost = GameController.Instance.CurrentScene;

		if (other.gameObject == GameController.Instance.Player)
		{
			var gameParams = ScriptableObject.CreateInstance<StraatjeParams>();
			gameParams.SuccesScene = TargetSceneWon;
			gameParams.SuccesSpawn = TargetSpawnMinigameWon;
			gameParams.FailScene = TargetSceneLost;
			gameParams.FailSpawn = TargetSpawnMinigameLost;
			GameController.Instance.StartGame(MiniGameScene, TargetSpawnMinigameLost, GameController.Instance.CurrentScene, true, gameParams);
			// The whole object is removed so the trigger can't start the minigame again.
			Destroy(gameObject);
		}
	}
}
