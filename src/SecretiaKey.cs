/*
 * Hands the key to the linked door when the player touches this trigger.
 */
using UnityEngine;
using Lornevel;

public class SecretiaKey : MonoBehaviour
{
    public SecretiaDoorController doorController;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject != MonoSingleton<GameController>.Instance.Player)
            return;

        this.doorController.SetKey();
    }
}
