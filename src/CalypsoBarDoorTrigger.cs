/*
 * Component exposing an Animator and a blocking Collider; it defines no behavior itself.
 */
using UnityEngine;

public class CalypsoBarDoorTrigger : MonoBehaviour
{
  public Animator anim;
  public Collider blockingCollider;
}
