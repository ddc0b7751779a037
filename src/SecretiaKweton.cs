/*
 * When the player enters, passes this object to the scene's MazeController as a picked-up kweton;
 * skipped if no controller exists.
 */
using UnityEngine;
using Lornevel;

public class SecretiaKweton : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == MonoSingleton<GameController>.Instance.Player)
        {
            MazeController mazeController = GameObject.FindObjectOfType<MazeController>();

            if (mazeController != null)
            {
                mazeController.PickUpKweton(this.gameObject);
            }
        }
    }
}
