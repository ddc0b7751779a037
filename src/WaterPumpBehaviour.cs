/*
 * Water pump that fills items from the backpack. Its use target accepts the backpack's fillable
 * items and is rebuilt on backpack changes, except while pumping. Picking an item shows the
 * matching prefab, refills a watering can's charges or swaps a bucket for its filled version, then
 * broadcasts ItemCharged and runs the pump. Afterwards the prefab is hidden, the target is rebuilt
 * and pumping is cleared.
 */
using System.Linq;
using System.Collections;
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class WaterPumpBehaviour : MonoBehaviour
{
  public static readonly double chargesOnRefill = 3;

  [System.Serializable]
  public class FillableObject
  {
    public ActorId actorid;
    public GameObject obj;
  }

  private static readonly float scalePrefabTime = 1f;
  private static readonly float hidePrefabDelay = 3.4f;

  public ParticleSystem useStream;
  public Transform useItemTarget;

  public FillableObject[] fillables;

  BackpackItemTarget target;

  /// <summary>
  /// Set when an item is picked and cleared at the end of DoPump. While it is set, backpack changes
  /// leave the target alone.
  /// </summary>
  bool pumping = false;

  void Start()
  {
    foreach (var go in fillables.Select(f => f.obj))
    {
      if (go != null)
        go.SetActive(false);
    }

    CreateTarget();
  }

  void OnEnable()
  {
    Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
  }

  void OnDisable()
  {
    Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
  }

  void OnBackpackChanged()
  {
    if (pumping)
      return;

    Destroy(target);
    CreateTarget();
  }

  void CreateTarget()
  {
    // If the backpack holds no fillable items, no target is added until a later rebuild.
    int[] acceptedItems = GameController.Story.BackPack.GetFillableObjects();

    if (acceptedItems.Length > 0)
    {
      target = gameObject.AddComponent<BackpackItemTarget>();
      target.Init(useItemTarget, acceptedItems);
    }
  }

  private void OnItemPicked(ItemPickedParams ipp)
  {
    pumping = true;
    Destroy(target);

    // Matches the picked item's object id against the configured fillables. If no entry matches,
    // an error is logged and nothing is filled.
    FillableObject result = fillables.FirstOrDefault(f => (int)f.actorid == ipp.pickedItem.State.ObjectId);
    if (result != null)
    {
      result.obj.transform.localScale = Vector3.one;
      result.obj.SetActive(true);

      if (result.actorid == ActorId.WateringCan)
      {
        ipp.pickedItem.State.SetNumber("charges", chargesOnRefill);
        ipp.ssr.Add(ipp.pickedItem.State);
      }

      if (result.actorid == ActorId.Bucket)
        AddFilledItemToBackpack(ipp, ipp.ssr, ActorId.WaterBucket);

      if (result.actorid == ActorId.BucketWood)
        AddFilledItemToBackpack(ipp, ipp.ssr, ActorId.WaterBucketWood);

      Messenger.Broadcast<Actor>(Messages.ItemCharged, ipp.pickedItem);
      StartCoroutine(DoPump(result));
    }
    else
    {
      Debug.LogErrorFormat("The object {0} has the state fillable, but cannot be filled by the waterpump", ipp.pickedItem.Name);
    }
  }

  IEnumerator DoPump(FillableObject fillable)
  {
    GetComponentInChildren<Animation>().Play("WaterPumpDown");
    useStream.Play();

    var source = gameObject.GetComponent<AudioSource>();
    source.Play();

    // The two waits add up to 3.4 + 1 = 4.4 seconds before the prefab is hidden.
    yield return new WaitForSeconds(hidePrefabDelay);
    yield return new WaitForSeconds(scalePrefabTime);

    fillable.obj.SetActive(false);
    CreateTarget();

    pumping = false;
  }

  void AddFilledItemToBackpack(ItemPickedParams pickResult, StateSaveRequest ssr, ActorId newItem)
  {
    // The empty bucket leaves the backpack and a new actor cloned from the filled item's template
    // is added. Both changes use the caller's save request.
    GameController.Story.BackPack.Remove(pickResult.pickedItem.Id, ssr);

    Actor stateToCopy = GameController.Story.ActorMan.FindActorByObjectId(newItem);
    Actor newBackPackItem = GameController.Story.ActorMan.CreateNewActor(stateToCopy);
    newBackPackItem.AddToBackPack(ssr);
  }
}
