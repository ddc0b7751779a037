/*
 * Once story actors have started, activates the collectible item on this object only if the book
 * actor exists and has a "bookread" value; otherwise it is deactivated. Nothing happens without a
 * CollectibleItem. CopyTo gives clones a fresh instance of this behaviour.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using UnityEngine;

public class ToolCaseBehaviour : MonoBehaviour, IClonableBehaviour
{
  IEnumerator Start()
  {
    while (!GameController.Story.ActorMan.AreActorsStarted)
      yield return null;

    CheckItemActive();
  }

  void CheckItemActive()
  {
    Actor bookActor = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.BookFixOmnimaat);

    CollectibleItem item = GetComponent<CollectibleItem>();
    if (bookActor == null)
    {
      if (item != null)
      {
        item.SetActivated(false);
      }
    }
    else
    {
      if (item != null)
      {
        item.SetActivated(bookActor.State.HasValue("bookread"));
      }
    }
  }
  public MonoBehaviour CopyTo(GameObject obj)
  {
    return obj.AddComponent<ToolCaseBehaviour>();
  }
}
