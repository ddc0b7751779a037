/*
 * Waits until the player exists and all actors have started, then calls Suspend on the player
 * controller and walks it to the scene object named playerPosition.
 */
using System.Collections;
using Lornevel;
using UnityEngine;

public class SBB_BoomenieSpybondChair : MonoBehaviour {
    private IEnumerator Start()
    {
        while (!MonoSingleton<GameController>.Instance.HasPlayer || !GameController.Story.ActorMan.AreActorsStarted)
            yield return null;
        PlayerController controller = MonoSingleton<GameController>.Instance.PlayerController;
        controller.Suspend(0f, false, null);
        GameObject walkto = GameObject.Find("playerPosition");
        controller.WalkTo(walkto.transform.position);
    }
}
