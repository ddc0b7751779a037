/*
 * Lets the player drop garbage bags from the backpack into this container and keeps disposal
 * totals. Start and each backpack change recheck the backpack, adding a BackpackItemTarget for
 * both bag ids while a full bag or a non-empty bag is carried, and removing it otherwise.
 * OnItemPicked either has the player speak a line or records the disposal and removes the bag,
 * adding every state write to the caller's StateSaveRequest.
 */
using Lornevel.Story;
using UnityEngine;
using System.Linq;
using Lornevel;

public class GarbageContainer : MonoBehaviour {
  public ActorId garbageBag;
  public ActorId fullGarbageBag;

  public static readonly string DisposedBagsProp = "disposed";

  private Playlist<string> list;
  private string[] sentences = {
    "GarbageBag_0",
    "GarbageBag_1"
  };

  private int maxItemsInBag = 10;

  void Start()
  {
    list = new Playlist<string>(sentences);

    if (!GarbageBagsEmpty()) {
      AddUseIcon ();
    }
  }

  private void AddUseIcon() {
    // Returning early here keeps repeated backpack changes from stacking a second target
    // component.
    if (gameObject.GetComponent<BackpackItemTarget>() != null) {
      return;
    }
    var backpackItemTarget = gameObject.AddComponent<BackpackItemTarget>();
    backpackItemTarget.Init(GetComponent<ActorInfo>().UseIconAnchor, new ActorId[]{fullGarbageBag, garbageBag});
  }

  private void Awake() {
    Messenger.AddListener(Messages.BackPackChanged, OnBackPackChanged);
  }

  private void OnDestroy() {
    Messenger.RemoveListener(Messages.BackPackChanged, OnBackPackChanged);
  }

  private void OnBackPackChanged() {

    if (!GarbageBagsEmpty()) {
      AddUseIcon ();
    }
    else if (gameObject.GetComponent<BackpackItemTarget>() != null) {
      Destroy (gameObject.GetComponent<BackpackItemTarget>());
    }
  }

  private bool GarbageBagsEmpty() {
    // A full bag counts as having contents straight away, without inspecting its "actors" array.
    if (GameController.Story.BackPack.ContainsActorByObjectId(fullGarbageBag)) {
      return false;
    }

    Actor[] garbageBags = GameController.Story.BackPack.GetActorsWithObjectId(garbageBag).ToArray ();

    bool hasAGarbageBagWithItems = false;
    for (int i = 0; i < garbageBags.Count(); i++) {
      if (garbageBags [i].State.GetArrayLength ("actors") > 0) {
        hasAGarbageBagWithItems = true;
        break;
      }
    }
    return !hasAGarbageBagWithItems;
  }

  private void OnItemPicked(ItemPickedParams ipp) {
    // Only an ordinary bag with no contained actors is refused; a full bag always goes on to
    // disposal.
    if (ipp.pickedItem.State.GetArrayLength("actors") <= 0 && ipp.pickedItem.ActorId == garbageBag)
    {
      PlayerOneliners.SpeakOneliner(list.Next(), 1.0f, true);
    }
    else
    {
      UpdateSceneState(ipp.ssr, ipp.pickedItem);
      var actor = GetComponent<ActorInfo>().Actor;
      // The container's count rises by one per bag, whatever the bag held, and even when the scene
      // state is missing.
      actor.State.SetNumber(DisposedBagsProp, (actor.State.GetNumber(DisposedBagsProp) + 1));
      ipp.ssr.Add(actor.State, false);
      
      GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
    }

  }

  private void UpdateSceneState(StateSaveRequest ssr, Actor bag)
  {
    var scene = GameController.Story.SceneStateMan.GetCurrentSceneState();

    if (scene == null)
    {
      return;
    }

    // An ordinary bag adds its actor count and a full bag adds maxItemsInBag; for example, a bag
    // holding 3 with a scene total of 7 gives 10.
    var numberToAdd = (bag.ActorId == garbageBag) ? bag.State.GetArrayLength("actors") : maxItemsInBag;

    var disposedGarbage = scene.GetNumber("disposedGarbage") + numberToAdd;
    scene.SetNumber ("disposedGarbage", disposedGarbage);

    ssr.Add(scene, false);
  }
}
