/*
 * Changes a throne's skin. SetSkin waits until Start has resolved the actor, then writes the skin
 * name to actor state, saves it and reapplies the skin.
 */
using Lornevel.Story;
using System.Collections;
using UnityEngine;

public class ThroneBehaviour : MonoBehaviour
{
  SkinChanger skinChanger;
  Actor actor;

  void Awake()
  {
    skinChanger = GetComponent<SkinChanger>();
  }

  void Start()
  {
    actor = GetComponent<ActorInfo>().Actor;
    skinChanger.UpdateSkinFromState();
  }

  public void SetSkin(string skin)
  {
    StartCoroutine(SetSkinDelayed(skin));
  }

  IEnumerator SetSkinDelayed(string skin)
  {
    // SetSkin can be called before Start, so the coroutine polls each frame until the actor is
    // set.
    while (actor == null)
    {
      yield return null;
    }

    actor.State.SetString(SkinChanger.SkinProperty, skin);
    StateSaveRequest.SaveState(actor.State);

    skinChanger.UpdateSkinFromState();
  }

}
