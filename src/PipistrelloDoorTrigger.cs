/*
 * Handles the player reaching a door. The first time, when the level state lacks the
 * usedPipistrello flag, it sets and saves the flag and starts a flight cutscene that ends in a
 * fixed scene at the "gamestarter" spawn point. On later visits it sets the player state and loads
 * the serialized scene and spawn point directly, then destroys itself. The triggered flag makes
 * each instance act only once, even though both enter and stay events call Trigger.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class PipistrelloDoorTrigger : MonoBehaviour
{
    private static readonly string usedPipistrelloProperty = "usedPipistrello";

    private bool triggered = false;

    [SerializeField]
    private string scene = string.Empty;

    [SerializeField]
    private string targetSpawnPoint = string.Empty;

    void OnTriggerEnter(Collider other)
    {
        Trigger(other);
    }

    /// <summary>
    /// Stay events let a player who is already inside the collider, and so gets no enter event,
    /// still set it off.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        Trigger(other);
    }

    void Trigger(Collider other)
    {
        if (!triggered && other.gameObject == GameController.Instance.Player)
        {
            // first used
            LevelState levelState = GameController.Story.GetLevelState();
            if (!levelState.GetBool(usedPipistrelloProperty))
            {
                StateSaveRequest request = new StateSaveRequest();

                levelState.SetBool(usedPipistrelloProperty, true);

                request.Add(levelState, false);

                // The flag is saved before the cutscene starts, so a later visit takes the direct
                // scene load.
                request.Execute();


                CutscenePanelParams cutscenePanelParams = new CutscenePanelParams()
                {
                    AssetBundleName = GlobalNames.PA1FlightToNdotoKoloni,
		            NextScene = GlobalNames.PlanetapieNdotoKoloni,
                    SpawnPoint = "gamestarter"
                };

                UIController.StartCutscene(cutscenePanelParams);
            }
            // used before
            else
            {
                GameController.Instance.PlayerController.SetState(1);

                GameController.Instance.LoadScene(scene, targetSpawnPoint);
                Destroy(gameObject);
            }
            triggered = true;
        }
    }
}
