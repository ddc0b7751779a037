/*
 * When the player enters, tells the scene's MazeController that the exit was reached; nothing
 * happens if there is none.
 */
using UnityEngine;
using Lornevel;

public class SecretiaExit : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == MonoSingleton<GameController>.Instance.Player)
        {
            MazeController mazeController = GameObject.FindObjectOfType<MazeController>();

            if (mazeController != null)
            {
                mazeController.PlayerReachedExit();
            }
        }
    }
}
