/*
 * Once story state is loaded, every box collider under tvpincode, inactive ones included, is
 * disabled. If the scene's "statuerevealed" flag is set, the animator's Open trigger fires and the
 * colliders are enabled again.
 */
using UnityEngine;
using Lornevel.Story;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class TvPinCodeLongBehaviour : MonoBehaviour
{
  static readonly string OpenTrigger = "Open";

  public GameObject tvpincode;
  Animator animator;

  public IEnumerator Start()
  {
    while (!GameController.Story.IsStoryStateLoaded)
      yield return null;

    animator = GetComponent<Animator>();

    ActivateCollision(false);
    if (!GameController.Story.SceneStateMan.GetCurrentSceneState().GetBool("statuerevealed"))
      yield break;

    Open();
    ActivateCollision(true);
  }

  public void Open()
  {
    animator.SetTrigger(OpenTrigger);
  }

  public void ActivateCollision(bool enabled)
  {
    List<BoxCollider> colliders = tvpincode.GetComponentsInChildren<BoxCollider>(true).ToList();

    foreach (var collider in colliders)
      collider.enabled = enabled;
  }
}
