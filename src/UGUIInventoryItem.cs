using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The icon of a backpack item in its slot. It can be dragged onto another slot (to move or combine
/// it) or onto the bin; while it is dragged it follows the pointer and lets drops pass to what is
/// under it. Outside a drag it sits at its slot.
/// </summary>
public class UGUIInventoryItem : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public Image icon;
    public Text instanceCounter;
    public GameObject usableIndicator;

    /// <summary>
    /// The item the player is dragging now, or null.
    /// </summary>
    public static UGUIInventoryItem ItemBeeingDragged { get; private set; }

    public Actor Actor { get; private set; }
    public UGUIInventorySlot MySlot { get; set; }
    public bool BeeingDragged { get; private set; }

    /// <summary>
    /// Lets the pointer through to the slot or bin under the item while it is dragged.
    /// </summary>
    private CanvasGroup CanvasGroup
    {
        get
        {
            CanvasGroup group = GetComponent<CanvasGroup>();
            return group != null ? group : gameObject.AddComponent<CanvasGroup>();
        }
    }

    public void SetActor(Actor actor, int nbInstances, bool usable)
    {
        Actor = actor;
        if (icon != null)
        {
            // A new item's instance, which holds its icon, may still be loading from its bundle.
            if (actor.Info != null)
            {
                icon.sprite = actor.Info.IconSprite;
            }
            else
            {
                StartCoroutine(SetIconOnceLoaded(actor));
            }
        }
        if (instanceCounter != null)
        {
            // The count shows only for stacks of more than one.
            instanceCounter.gameObject.SetActive(nbInstances > 1);
            instanceCounter.text = nbInstances.ToString();
        }
        if (usableIndicator != null)
        {
            usableIndicator.SetActive(usable);
        }
    }

    private System.Collections.IEnumerator SetIconOnceLoaded(Actor actor)
    {
        while (Actor == actor && actor.Info == null)
        {
            yield return null;
        }
        if (Actor == actor)
        {
            icon.sprite = actor.Info.IconSprite;
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Items are picked, not moved, while the backpack is open to use an item.
        if (Actor == null || MySlot == null || MySlot.Controller.UseMode)
        {
            return;
        }

        BeeingDragged = true;
        ItemBeeingDragged = this;
        CanvasGroup.blocksRaycasts = false;
        MySlot.Controller.tooltip.HideTooltip();
        MySlot.Controller.PlayAudio(MySlot.Controller.dragSound, false);
        // Drawn above the other slots while it is carried.
        transform.SetParent(MySlot.Controller.transform, true);
        transform.SetAsLastSibling();
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!BeeingDragged)
        {
            return;
        }
        transform.position = eventData.position;
    }

    /// <summary>
    /// Runs after the drop target's OnDrop, which still sees the item as dragged.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (!BeeingDragged)
        {
            return;
        }
        BeeingDragged = false;
        ItemBeeingDragged = null;
        CanvasGroup.blocksRaycasts = true;
        if (MySlot != null)
        {
            transform.SetParent(MySlot.transform, false);
            transform.ResetLocal();
        }
    }

    private void OnDestroy()
    {
        if (ItemBeeingDragged == this)
        {
            ItemBeeingDragged = null;
        }
    }
}
