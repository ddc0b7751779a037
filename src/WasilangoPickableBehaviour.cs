/*
 * If the wasilango analysis quest is assigned at init, this object becomes a target for the
 * gemstone pincers. Picking it removes the target, clears the actor's behaviour and adds the actor
 * to the backpack under the caller's save request.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class WasilangoPickableBehaviour : StoryBehaviour
{
  BackpackItemTarget target;

  protected override void DoInit()
  {
    if (GameController.Story.QuestMan.IsAssigned(QuestId.PA2_AnalyseWasilango))
    {
      target = gameObject.AddComponent<BackpackItemTarget>();
      target.Init(Info.UseIconAnchor, ActorId.GemstonePincers);
    }
  }

  private void OnItemPicked(ItemPickedParams ipp)
  {
    Destroy(target);
    Actor.State.CurrentBehaviour = string.Empty;
    ipp.ssr.Add(Actor.State);
    Actor.AddToBackPack(ipp.ssr);
  }
}
