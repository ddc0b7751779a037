/*
 * A highlighted mole hole that starts the SavingMoleMelvin minigame on click and returns to Milo's
 * after-minigame spawn in the current scene.
 */
using Lornevel;

public class SBV_MoleHole_PlayMinigame : StoryBehaviour
{
    private static readonly string AfterMinigameSpawn = "AfterMiniGameSpawnMilo";

    private bool _busy;

    protected override void DoInit()
    {
        Actor.Highlighted = true;
    }
    
    protected override void OnClickInRange()
    {
        // Nothing here resets _busy, so only the first click on this instance starts a game.
        if (!_busy)
        {
            _busy = true;
            StartMinigame();
        }
    }

    private void StartMinigame()
    {
        var parameters = UnityEngine.ScriptableObject.CreateInstance<LekkendeLeidingParams>();
        parameters.ReportToAPI = false;
        MonoSingleton<GameController>.Instance.StartGame(GlobalNames.SavingMoleMelvin, AfterMinigameSpawn,
            MonoSingleton<GameController>.Instance.CurrentScene, true, parameters);
    }
}
