using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// One cell of the backpack panel. It shows the item stored at its backpack index, its title as a
/// tooltip, and on a click either opens the item's display or, in use mode, picks it.
/// </summary>
public class UGUIInventorySlot : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    private static readonly float TooltipElevation = 0.2f;

    public UGUIInventoryItem Item { get; private set; }
    public UGUIInventoryController Controller { get; set; }
    public int BackpackIndex { get; set; }

    private string TooltipText
    {
        get
        {
            if (Item == null || Item.Actor == null)
            {
                return string.Empty;
            }
            return Item.Actor.Title;
        }
    }

    /// <summary>
    /// A null actor empties the slot; otherwise the item view is made once from the controller's
    /// prototype and reused for later actors.
    /// </summary>
    public void SetActor(Actor actor, int nbInstances)
    {
        if (actor == null)
        {
            if (Item != null)
            {
                Destroy(Item.gameObject);
                Item = null;
            }
            return;
        }

        if (Item == null)
        {
            GameObject itemObject = Instantiate(Controller.InventoryItemProto);
            itemObject.SetActive(true);
            Item = itemObject.GetComponent<UGUIInventoryItem>();
            Item.transform.SetParent(transform, false);
            Item.transform.ResetLocal();
            Item.transform.SetAsLastSibling();
            Item.MySlot = this;
        }

        bool usable = Controller.IndicateUsableItems && Controller.IsUseableItem(actor.State.ObjectId);
        Item.SetActor(actor, nbInstances, usable);
    }

    public void OnClick()
    {
        if (!enabled || Item == null || Item.Actor == null || Item.BeeingDragged)
        {
            return;
        }

        if (Controller.UseMode)
        {
            Controller.PickItem(Item.Actor);
        }
        else
        {
            MonoSingleton<UIController>.Instance.OpenPanel("DisplayItemPanel", Item.Actor.Info.backPack);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (Item != null && UGUIInventoryItem.ItemBeeingDragged == null)
        {
            Controller.tooltip.ShowTooltip(TooltipText, transform.position + Vector3.up * TooltipElevation);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (Item != null)
        {
            Controller.tooltip.HideTooltip();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
    }
}
