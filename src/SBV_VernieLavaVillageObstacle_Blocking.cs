/*
 * Shows a lava village obstacle until the Barrels minigame is won. The actor's saved destroyed
 * flag decides on init whether the obstacle is shown and highlighted. A click starts the minigame
 * with a target score of 10, set to come back to the current scene at AfterMiniGameSpawnObstacle.
 * While the obstacle stands, init also starts a coroutine that waits for the actors to start,
 * reads the scene parameter, and on a win sets the flag, saves and hides the obstacle.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_VernieLavaVillageObstacle_Blocking : StoryBehaviour
{
    private static readonly string AfterMiniGameSpawn = "AfterMiniGameSpawnObstacle";
    private static readonly string MinigameLevel = "Barrels";
    private static readonly int MinigameTargetScore = 10;

    private readonly string destroyed = "destroyed";

    protected override void DoInit()
    {
        bool isdestroyed = Actor.State.GetBool(destroyed);

        VernieLavaVillageObstacle obstacle = Actor.ActorInstance.GetComponent<VernieLavaVillageObstacle>();
        obstacle.Show(!isdestroyed);
        Actor.Highlighted = !isdestroyed;

        // The result coroutine starts only while the obstacle still stands, so a win already
        // stored in the flag is not applied again.
        if (isdestroyed) return;

        StartCoroutine(CheckGameResult());
    }

    protected override void OnClickInRange()
    {
        if (Actor.State.GetBool(destroyed)) return;

        BlinkendeBlikjesParams param = ScriptableObject.CreateInstance<BlinkendeBlikjesParams>();
        param.IsStoryGame = true;
        param.Level = MinigameLevel;
        param.TargetScore = MinigameTargetScore;
        param.SceneOnSucces = MonoSingleton<GameController>.Instance.CurrentScene;
        param.SpawnOnSucces = AfterMiniGameSpawn;
        MonoSingleton<GameController>.Instance.StartGame(GlobalNames.VernieLavaVillageObstacle, AfterMiniGameSpawn, MonoSingleton<GameController>.Instance.CurrentScene, true, param);
    }

	private IEnumerator CheckGameResult()
	{
		while (!GameController.Story.ActorMan.AreActorsStarted)
		{
			yield return null;
		}

		BlinkendeBlikjesParams gameResult = MonoSingleton<GameController>.Instance.GetSceneParam() as BlinkendeBlikjesParams;
		// The scene parameter is checked by type, so a missing parameter, or one that is not
		// BlinkendeBlikjesParams, leaves the obstacle in place.
		if (gameResult != null && gameResult.HasWon)
        {
            Actor.State.SetBool(destroyed, true);
            Actor.Highlighted = false;
            var obstacle = Actor.ActorInstance.GetComponent<VernieLavaVillageObstacle>();
            StateSaveRequest.SaveState(Actor.State);
            obstacle.Show(false);
        }
    }
}
