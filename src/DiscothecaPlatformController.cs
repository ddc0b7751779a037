/*
 * Plays this platform's song while the player stands in its trigger and switches back to the
 * scene's default music on exit. Every frame it also spins platformVisual.
 */
using UnityEngine;
using Lornevel;

public class DiscothecaPlatformController : MonoBehaviour {
    public string platformSongFilename;

    public GameObject platformVisual;

    void OnTriggerEnter(Collider other) {
        if (other.gameObject == MonoSingleton<GameController>.Instance.Player) {
            MonoSingleton<GameController>.Instance.MusicMan.ChangeSceneMusic(platformSongFilename, true);
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.gameObject == MonoSingleton<GameController>.Instance.Player) {
            MonoSingleton<GameController>.Instance.MusicMan.StartDefaultSceneMusic(MonoSingleton<GameController>.Instance.CurrentScene);
        }
    }

    void Update() {
        // Turns 30 degrees per second about the local Z axis, the same at any frame rate because
        // of deltaTime.
        platformVisual.transform.Rotate(Vector3.forward * 30 * Time.deltaTime, Space.Self);
    }





}
