/*
 * One slot of the item container panel: holds at most one UGUIContainerItem, shows a tooltip with
 * the actor's title on hover, and opens the item's display on click. Controller must be set before
 * SetActor or the pointer handlers run, because they use its prototype and tooltip.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

public class UGUIContainerSlot : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    /// <summary>
    /// World-space height above the slot at which the tooltip is placed.
    /// </summary>
    private static readonly float TooltipElevation = 0.2f;

    public UGUIContainerItem Item { get; private set; }
    public UGUIItemContainerController Controller { get; set; }
    public int BackpackIndex { get; set; }

    private string TooltipText
    {
        get
        {
            if (Item == null)
            {
                return string.Empty;
            }

            return Item.Actor.Title;
        }
    }

    /// <summary>
    /// A null actor destroys the current item. Otherwise the item is created from the controller's
    /// prototype only once, parented under this slot with a reset local transform, and then reused.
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
        }
        else
        {
            if (Item == null)
            {
                Item = Instantiate(Controller.containerItemProto);
                Item.transform.SetParent(transform);
                Item.transform.ResetLocal();
                Item.transform.SetAsLastSibling();
            }
            Item.SetActor(actor, nbInstances);
        }
    }

    /// <summary>
    /// Does nothing when the component is disabled or the slot is empty.
    /// </summary>
    public void OnClick()
    {
        if (!enabled || Item == null)
        {
            return;
        }

        MonoSingleton<UIController>.Instance.OpenPanel("DisplayItemPanel", Item.Actor.Info.backPack);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (Item != null)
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
