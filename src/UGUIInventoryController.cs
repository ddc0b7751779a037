/*
 * Builds the inventory grid and handles scrolling and drag-and-drop between slots. Open subscribes
 * to backpack changes and records the usable item ids that switch the panel into use mode. It then
 * creates enough slots to fill whole columns and fills them through UpdateImages, which runs again
 * on each backpack change and after each drop. Dropping an item on a slot combines it with that
 * slot's actor when a combiner exists, and otherwise moves it to that slot's index. OnDestroy
 * removes the listener.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Carries the usable item ids that put the panel in use mode, and whether to mark those items.
/// </summary>
public class InventoryPanelParams
{
  public readonly int[] usableItems;
  public readonly bool indicateUsables;

  public InventoryPanelParams(int[] items, bool indicateUsables)
  {
    usableItems = items;
    this.indicateUsables = indicateUsables;
  }
}

public class UGUIInventoryController : Lornevel.UI.UGUIBasePanelController, IDropHandler
{
  private static readonly string MoreKwetonsTextKey = "EarnMore";
  private static readonly int MinimumSlotsToRender = 32;
  private static readonly float CellSize = 75;
  public static readonly float ScrollSpeed = .1f;
  public static readonly float DecelerationRate = .1f;

  public Scrollbar scrollbar;

  public Text coinsLabel;

  public UGUIInventoryTooltip tooltip;

  public GameObject inventorySlotProto;

  public GameObject InventoryItemProto;

  public GridLayoutGroup grid;

  public AudioClip closeSound;
  public AudioClip dragSound;
  public AudioClip dropSound;

  public RectTransform mask;

  public GameObject defaultBackground;
  public GameObject useModeBackground;
  public GameObject bottomPlane;

  private Lornevel.Story.BackPack backpack;

  private float scrollInput;
  private int nbCollumns;

  private readonly List<int> usableItems = new List<int>();

  private readonly List<UGUIInventorySlot> slots = new List<UGUIInventorySlot>();
  public bool UseMode
  {
    // An empty usable list keeps the normal mode, even when parameters are passed.
    get { return usableItems.Count > 0; }
  }
  public bool IndicateUsableItems { get; private set; }

  public Lornevel.Story.Actor PickedItem { get; private set; }

  public override bool BlurBackground
  {
    get { return true; }
  }

  public override bool DestroyOnClose
  {
    get { return true; }
  }

  public override bool BlockBackgroundMouseClicks
  {
    get { return true; }
  }

  private int NbRows
  {
    get { return grid.constraintCount; }
  }
  
  private float ScrollBound
  {
    get
    {
      // Half the grid width minus half the mask width. With 8 columns that is 300 minus half the
      // mask width.
      return CellSize * nbCollumns * .5f - mask.rect.width * .5f;
    }
  }

  public void Open(object param)
  {
    Lornevel.Messenger.AddListener(Messages.BackPackChanged, UpdateImages);
    usableItems.Clear();

    var inventoryParams = param as InventoryPanelParams;
    if (inventoryParams != null)
    {
      usableItems.AddRange(inventoryParams.usableItems);
      IndicateUsableItems = inventoryParams.indicateUsables;
    }

    backpack = GameController.Story.BackPack;
    // Whole columns cover at least 32 slots and the highest used index. With HighestIndex 40 and 4
    // rows: max(41, 32) / 4 = 10.25, which rounds up to 11 columns, or 44 slots.
    nbCollumns = Mathf.CeilToInt(Mathf.Max(backpack.HighestIndex + 1, MinimumSlotsToRender) / (float) NbRows);


    for (var i = 0; i < nbCollumns * NbRows; i++)
    {
      var slotObject = Instantiate(inventorySlotProto);
      var slot = slotObject.GetComponent<UGUIInventorySlot>();
      slot.Controller = this;

      // Passing false keeps the slot's local layout values instead of its world position.
      slot.transform.SetParent(grid.transform, false);

      slot.BackpackIndex = i;
      slots.Add(slot);
    }

    UpdateImages();

    SetUseMode(UseMode);
  }

  private void SetUseMode(bool useMode)
  {
    bottomPlane.SetActive(!useMode);
    defaultBackground.SetActive(!useMode);
    useModeBackground.SetActive(useMode);
    // The coin count is refreshed only outside use mode.
    if (!useMode)
    {
      coinsLabel.text = Lornevel.MonoSingleton<Lornevel.Networking.ProfileMan>.Instance.Profile.NbCoins.ToString();
    }
  }

  public override void OnExitClicked()
  {
    // Closing in use mode plays the drop sound, otherwise the close sound.
    Lornevel.MonoSingleton<UIController>.Instance.OneShot(UseMode ? dropSound : closeSound);
    base.OnExitClicked();
  }

  protected override void OnDestroy()
  {
    Lornevel.Messenger.RemoveListener(Messages.BackPackChanged, UpdateImages);
    base.OnDestroy();
  }

  public void UpdateImages()
  {
    for (var i = 0; i < slots.Count; ++i)
    {
      var actor = backpack.GetFirstActorAt(i);
      // Each slot shows the first actor at its index together with the number of instances there.
      slots[i].SetActor(actor, backpack.GetInstanceCount(i));
    }
  }

  public bool IsUseableItem(int objectId)
  {
    return usableItems.Contains(objectId);
  }

  public void OnReadMoreClicked()
  {
    Lornevel.MonoSingleton<UIController>.Instance.DisplayMessage(MoreKwetonsTextKey);
  }

  public void StartScroll(int direction)
  {
    // Only the sign of direction counts: 5 and 1 both give 0.1 per fixed step.
    scrollInput = ScrollSpeed*Mathf.Sign(direction);
  }

  public void StopScroll()
  {
    scrollInput = 0;
  }

  private void FixedUpdate()
  {
    if (Math.Abs(scrollInput) > 0)
    {
      // The scrollbar keeps its value between 0 and 1, so 0.1 per step covers the full range in 10
      // steps.
      scrollbar.value += scrollInput;
    }
  }

  public void PickItem(Lornevel.Story.Actor actor)
  {
    PickedItem = actor;
    // Closes the panel right away; PickedItem stays set for whoever reads it after closing.
    OnExitClicked();
  }

  public void OnDrop(PointerEventData eventData)
  {
    if (eventData.button != PointerEventData.InputButton.Left ||
      !eventData.dragging || UGUIInventoryItem.ItemBeeingDragged == null)
    {
      return;
    }
    
    // The target slot comes from the object under the pointer, and the item from the dragged
    // object.
    var slot = eventData.pointerEnter.GetComponentInParent<UGUIInventorySlot>();
    var item = eventData.pointerDrag.GetComponentInParent<UGUIInventoryItem>();
    if (item == null || !item.BeeingDragged || slot == null)
    {
      return;
    }

    // Dropping an item onto the slot that already shows it does nothing.
    if (slot.Item != null && item.Actor == slot.Item.Actor)
      return;

    if (item.MySlot.Item == null)
    {
      return;
    }

    PlayAudio(dropSound, false);

    // Combine actor logic
    ActorCombiner combiner = null;
    if (slot.Item != null)
    {
      // The target's actor provides the combiner for the dragged actor; null means a plain move.
      combiner = slot.Item.Actor.GetFirstValidCombiner(item.Actor);
    }
    if (combiner != null)
    {
      combiner.OnCombineDrop(item.Actor);
    }
    else
    {
      //Move the item
      backpack.MoveTo(item.Actor, slot.BackpackIndex);
    }
    
    // Slots are redrawn so the combine or move shows at once.
    UpdateImages();
    tooltip.HideTooltip();
  }
}
