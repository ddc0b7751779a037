/*
 * Forwards the player model's foot-down and jump callbacks as named Messenger broadcasts.
 */
using UnityEngine;

public class AudioEventHandler : MonoBehaviour
{
  void OnFootDown()
  {
    Lornevel.Messenger.Broadcast("OnFootDown");      
  }

  void OnJump()
  {
    Lornevel.Messenger.Broadcast("OnJumpLanding");      
  }
}
