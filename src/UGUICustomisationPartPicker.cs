/*
 * Runs a looping carousel of character parts for one display slot along an iTween path.
 * SetDisplaySlot raises the UI busy flag, optionally shrinks the current items and waits, then
 * rebuilds the items from the active gender's parts for that slot. Each frame, Update slides the
 * items along the path at a speed set by the keyboard axis or by eased slide tweens. Selection
 * clicks from items come back here, are mirrored on every item and are passed to the controller
 * set through SetMyController.
 */
using Lornevel;
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;


public class UGUICustomisationPartPicker : MonoBehaviour
{
  public GameObject displayItem;
  public iTweenPath itemPath;

  private UGUICustomisationPanelController myController;

  private CharacterPartDesc[] currentParts;

  private GameObject[] displayItems;

  private float slideAmount = 0;
  private float previousSlideAmount = 0;

  private float actualSlideSpeed = 0;

  private bool previousFrameInput = false;

  private const int nrItemsVisible = 8;
  /// <summary>
  /// With eight visible items, each sits 0.125 apart along the normalized path from 0 to 1.
  /// </summary>
  private static float distanceBetweenItems { get { return 1f / nrItemsVisible; } }

  private DisplaySlots currentSlot;
  public DisplaySlots CurrentDisplaySlot { get { return currentSlot; } }

  private const float slideSpeedEaseTime = 1f;
  private const float slideStopEaseTime = .5f;
  private const float topSlideSpeed = 0.6f;
  private const float topKeySlideSpeed = 0.4f;

  private static readonly Vector3 InitialScale = Vector3.one * .001f;

  private bool busySettingDisplaySlot = false;

  private Vector3[] pathNodes { get { return itemPath.nodes.ToArray(); } }

  public bool IsBusy { get { return busySettingDisplaySlot; } }

  void Start()
  {
    var itemScript = displayItem.GetComponent<UGUIPartPickerItem>();
    if (itemScript != null)
    {
      itemScript.MyPicker = this;
    }
    else
      Debug.LogError("No CharPartItem script assigned to the 'displayItem' of the CustomisationPartPicker! I can not function properly :'(");
  }

  public void SetMyController(UGUICustomisationPanelController controller)
  {
    myController = controller;
  }

  public void SetDisplaySlot(DisplaySlots slot, bool scaleItemsDownFirst)
  {
    // Only the first of overlapping calls raises the UI busy flag, and ReinitPartPicker lowers it
    // again.
    if (!busySettingDisplaySlot)
      MonoSingleton<UIController>.Instance.SetBusy(true);

    busySettingDisplaySlot = true;

    currentSlot = slot;
    if (displayItems != null && scaleItemsDownFirst)
    {
      foreach (GameObject item in displayItems)
        iTween.ScaleTo(item, iTween.Hash("scale", Vector3.zero, "time", UGUIPartPickerBaseItem.scaleTime));
      // The rebuild waits the same time the shrink tween takes, so items vanish before they are
      // destroyed.
      StartCoroutine(WaitToReinit());
    }
    else
      ReinitPartPicker();
  }


  private IEnumerator WaitToReinit()
  {
    yield return new WaitForSeconds(UGUIPartPickerBaseItem.scaleTime);
    ReinitPartPicker();
  }

  private void ReinitPartPicker()
  {
    DisposeDisplayItems();

    currentParts = GameController.Instance.PlayerCreator.GetPartsOfActiveGender(currentSlot);

    // Just display an empty box when there are no items to display for this slot
    if (currentParts.Length == 0)
    {
      MonoSingleton<UIController>.Instance.SetBusy(false);
      busySettingDisplaySlot = false;
      myController.OnNoItems();
      return;
    }

    string selectedId = GameController.Instance.PlayerCreator.GetActivePartId(currentSlot);
    List<GameObject> items = new List<GameObject>();
    // Repeats the whole part list until at least 11 items exist, so the eight-slot path stays
    // filled while wrapping. With three parts plus a clear item, the loop runs three passes and
    // yields 12 items.
    while (items.Count < nrItemsVisible + 3)
    {
      for (int i = 0; i < currentParts.Length; ++i)
      {
        var item = CreateNewDisplayItem(currentParts[i], selectedId);
        items.Add(item);
      }

      if (currentSlot == DisplaySlots.Legging
        || currentSlot == DisplaySlots.Accesoire)
        items.Add(createNewClearDisplayItem(currentSlot));
    }

    displayItems = items.ToArray();

    MonoSingleton<UIController>.Instance.SetBusy(false);
    busySettingDisplaySlot = false;

    // Makes previousSlideAmount differ from slideAmount, so the equality check in
    // PositionDisplayItems does not skip placing the new items.
    previousSlideAmount = -1f;
  }

  private void DisposeDisplayItems()
  {
    if (displayItems != null)
    {
      for (int i = 0; i < displayItems.Length; ++i)
      {
        UGUIPartPickerItem script = displayItems[i].GetComponent<UGUIPartPickerItem>();
        // A part item's image texture is destroyed along with it. Clear items carry no
        // UGUIPartPickerItem, so only their object is destroyed.
        if (script != null)
          Destroy(script.MyPart.Image);
        Destroy(displayItems[i]);
      }
    }

    displayItems = null;
    // Runs after the destroys so textures released by discarded items can be freed.
    Resources.UnloadUnusedAssets();
  }

  private GameObject CreateNewDisplayItem(CharacterPartDesc part, string selectedId)
  {
    GameObject go = Instantiate(displayItem);
    go.transform.SetParent(gameObject.transform, false);
    go.transform.localScale = InitialScale;

    UGUIPartPickerItem script = go.GetComponent<UGUIPartPickerItem>();
    go.name = part.Id;
    script.SetMyItem(part);
    script.MyPicker = this;
    script.Selected = !string.IsNullOrEmpty(selectedId) && script.MyPart.Id == selectedId;

    return go;
  }

  private GameObject createNewClearDisplayItem(DisplaySlots slot)
  {
    GameObject go = Instantiate(displayItem);
    go.transform.SetParent(gameObject.transform, false);
    go.transform.localScale = InitialScale;
    UGUIPartPickerItem originalScript = go.GetComponent<UGUIPartPickerItem>();
    UGUIPartPickerClearItem clearScript = go.AddComponent<UGUIPartPickerClearItem>();
    clearScript.CopyFrom(originalScript);
    // The clear component takes over the prefab's panel references before the part item script is
    // removed. After that, GetComponent<UGUIPartPickerItem> returns null for clear items.
    Destroy(originalScript);
    clearScript.Init(slot, this);
    return go;
  }

  void Update()
  {
    CheckKeyboardInput();

    // Scaled by deltaTime so the slide is frame-rate independent; a positive speed lowers
    // slideAmount.
    slideAmount -= actualSlideSpeed * Time.deltaTime;

    PositionDisplayItems();
  }

  private void PositionDisplayItems()
  {
    if (slideAmount == previousSlideAmount)
      return;  // No per-frame updates when nothing changes

    if (displayItems == null)
      return;

    // Total length in normalized path units: 12 items give 1.5, so the 0 to 1 stretch holds eight
    // items and the rest wait off the path.
    float pathLength = distanceBetweenItems * displayItems.Length;

    // Reset to the start when the slide-offset goes too far.
    if (slideAmount > pathLength)
      slideAmount -= pathLength;
    if (slideAmount < 0)
      slideAmount += pathLength;

    for (int i = 0; i < displayItems.Length; ++i)
    {
      // Example with 12 items and slideAmount 0.2: item 10 gets 1.45 and is parked, while item 11
      // gets 1.575 % 1.5 = 0.075 and wraps onto the start.
      float offset = distanceBetweenItems * i + slideAmount;
      offset %= pathLength;

      if (offset < 1)
      {
        iTween.PutOnPath(displayItems[i], pathNodes, offset);
        // Aims each item at a point a tiny step further along, so it faces along the path
        // direction.
        displayItems[i].transform.LookAt(iTween.PointOnPath(pathNodes, offset + .0001f));
      }
      else
        displayItems[i].transform.position = displayItem.transform.position;
    }

    previousSlideAmount = slideAmount;
  }

  private void CheckKeyboardInput()
  {
    float horInput = Input.GetAxis("Horizontal");
    // Axis values within ±0.1 count as no key input.
    bool slideWithKeys = horInput > .1f || horInput < -.1f;
    if (slideWithKeys)
    {
      // Key input stops any running slide tween, so SlideSpeedEase cannot overwrite the key-driven
      // speed.
      iTween.Stop(gameObject);
      actualSlideSpeed = horInput * topKeySlideSpeed;
    }
    else if (iTween.Count(gameObject) == 0 && previousFrameInput)
      actualSlideSpeed = 0;

    previousFrameInput = slideWithKeys;
  }

  public void ReCheckSelection()
  {
    string selectedId = GameController.Instance.PlayerCreator.GetActivePartId(currentSlot);
    foreach (GameObject go in displayItems)
    {
      UGUIPartPickerItem script = go.GetComponent<UGUIPartPickerItem>();

      if (script == null) {
          go.GetComponent<UGUIPartPickerBaseItem>().Selected = false;
          continue;
      }

      script.Selected = selectedId == script.MyPart.Id;
    }
  }

  public void OnPartSelected(UGUIPartPickerItem item)
  {
    foreach (GameObject go in displayItems)
    {
      UGUIPartPickerItem script = go.GetComponent<UGUIPartPickerItem>();

      if (script == null) {
          go.GetComponent<UGUIPartPickerBaseItem>().Selected = false;
          continue;
      }

      script.Selected = item.MyPart.Id == script.MyPart.Id;
    }
    CustomisationPanelInformPartSelected(item);
  }

  public void OnClearPart(UGUIPartPickerClearItem item)
  {
    foreach (GameObject go in displayItems)
    {
      UGUIPartPickerBaseItem script = go.GetComponent<UGUIPartPickerBaseItem>();
      // Deselects every item and then marks the clicked clear item, because clear items have no
      // part id to compare.
      script.Selected = false;
    }
    item.Selected = true;
    CustomisationPanelInformClearPart();
  }

  private void CustomisationPanelInformPartSelected(UGUIPartPickerItem item)
  {
    if (myController != null)
      myController.OnPickerPartSelected(item);
  }

  private void CustomisationPanelInformClearPart()
  {
    if (myController != null)
      myController.OnPickerPartCleared();
  }

  public void SlideRight()
  {
    // Eases the speed from its current value to -0.6 over one second. The shared name "slide" lets
    // StopSliding cancel it.
    iTween.ValueTo(gameObject, iTween.Hash(
      "name", "slide",
      "from", actualSlideSpeed,
      "to", -topSlideSpeed,
      "time", slideSpeedEaseTime,
      "onupdate", "SlideSpeedEase"));
  }

  public void SlideLeft()
  {
    iTween.ValueTo(gameObject, iTween.Hash(
      "name", "slide",
      "from", actualSlideSpeed,
      "to", topSlideSpeed,
      "time", slideSpeedEaseTime,
      "onupdate", "SlideSpeedEase"));
  }

  public void StopSliding()
  {
    // Cancels the acceleration tween first so two tweens do not both write the speed; the speed
    // then eases to zero in half a second.
    iTween.StopByName(gameObject, "slide");

    iTween.ValueTo(gameObject, iTween.Hash(
      "name", "slide",
      "from", actualSlideSpeed,
      "to", 0f,
      "time", slideStopEaseTime,
      "onupdate", "SlideSpeedEase"));
  }

  private void SlideSpeedEase(float tweenedSpeed)
  {
    actualSlideSpeed = tweenedSpeed;
  }

  public void HidePrices(bool hide)
  {
    if (displayItems == null)
      return;

    foreach (GameObject go in displayItems)
    {
      UGUIPartPickerBaseItem script = go.GetComponent<UGUIPartPickerBaseItem>();
      if (script == null)
        continue;
      script.HideCost(hide);
    }
  }

  public void HideMe()
  {
    if (displayItems == null)
      return;

    // DoHideMe on this picker runs when an item's shrink completes and disposes all items.
    foreach (GameObject go in displayItems)
      iTween.ScaleTo(go, iTween.Hash("scale", Vector3.zero, "time", UGUIPartPickerBaseItem.scaleTime, "oncomplete", "DoHideMe", "oncompletetarget", gameObject));
  }

  private void DoHideMe()
  {
    DisposeDisplayItems();
  }

  private void OnDisable()
  {
    // Items are disposed whenever the picker is disabled, so it shows nothing again until
    // SetDisplaySlot rebuilds them.
    DisposeDisplayItems();
  }
}
