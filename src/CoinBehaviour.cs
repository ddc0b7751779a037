/*
 * Coin pickup: when the player's character collider enters its trigger, it broadcasts PickUpSound,
 * increments the player's pickup count and destroys itself.
 */
using UnityEngine;

public class CoinBehaviour : MonoBehaviour
{
    private PlayerBehaviourScript player;

  void Start()
  {
    GameObject go = GameObject.FindWithTag("Player");
    player = go.GetComponent<PlayerBehaviourScript>();
  }

  void OnTriggerEnter(Collider other)
  {
    if (other.gameObject == player.characterController.gameObject)
    {
            Lornevel.Messenger.Broadcast("PickUpSound");
            player.currentAmountOfpickups++;
      Destroy(this.gameObject);
    }
  }
}
