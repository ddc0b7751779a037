/*
 * Sends the player into a maze scene whose name is built from the profile's grade and a random
 * maze index. Entering the trigger passes the outside spawn name, so MazeSceneParams records the
 * current scene and exit spawn for the way back; with an empty exit spawn no params are passed.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Networking;

public class SecretiaEnterTrigger : MonoBehaviour
{
    private static readonly int mazeAmountPerGrade = 1;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == MonoSingleton<GameController>.Instance.Player)
        {
            SecretiaEnterTrigger.LoadAppropriateMaze(GlobalNames.SecretiaOutSpawnName);
        }
    }

    public static void LoadAppropriateMaze()
    {
        SecretiaEnterTrigger.LoadAppropriateMaze(string.Empty);
    }

    public static void LoadAppropriateMaze(string exitSpawn)
    {
        // Random.Range on integers excludes the maximum and returns min when both are equal, so
        // with one maze per grade this is always 1, giving a name such as prefix_3_1.
        int randomMaze = UnityEngine.Random.Range(1, SecretiaEnterTrigger.mazeAmountPerGrade);
        string mazeName = string.Format("{0}_{1}_{2}", GlobalNames.SecretiaScenePrefix, MonoSingleton<ProfileMan>.Instance.Profile.Grade, randomMaze);

        MonoSingleton<GameController>.Instance.LoadScene(mazeName, string.Empty, true, (string.IsNullOrEmpty(exitSpawn)
            ? null
            : new MazeSceneParams()
            {
                ExitSpawn = exitSpawn,
                PreviousScene = MonoSingleton<GameController>.Instance.CurrentScene
            }), false);
    }
}
