/*
 * Freezes the player camera while the player's object is inside this trigger and restores its
 * movement when the player leaves. Other colliders are ignored.
 */
using UnityEngine;

public class QCamBlocker : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == Lornevel.MonoSingleton<GameController>.Instance.Player)
        {
            Lornevel.MonoSingleton<GameController>.Instance.PlayerCamera.Freeze();
        }
            
    }


    void OnTriggerExit (Collider other) 
    {
        if (other.gameObject == Lornevel.MonoSingleton<GameController>.Instance.Player)
        {
            Lornevel.MonoSingleton<GameController>.Instance.PlayerCamera.EnableMovement();
        }
    } 

}
