/*
 * Obstacle trigger: when the player's character collider enters it, it broadcasts HittedObstacle
 * and calls the player's HittedObstacle, which ignores hits while invincible.
 */
using UnityEngine;

public class ObstacleBehaviour : MonoBehaviour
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
            Lornevel.Messenger.Broadcast("HittedObstacle");      
      player.HittedObstacle();
    }
  }
}
