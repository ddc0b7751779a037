/*
 * Shows one actor's item in a slot and reacts to pointer events on it. SetActor creates, reuses or
 * destroys the item built from the controller's prototype. Hovering shows the actor's title as a
 * tooltip. Clicking opens the actor's shop panel and hides the controller's exit button until that
 * panel closes.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;


public class UGUIOmnimaatSlot : MonoBehaviour
	,
	IPointerEnterHandler,
	IPointerExitHandler,
	IPointerClickHandler
{
	#region Properties

	public UGUIOmnimaatItem Item
	{
		get;
		private set;
	}

	public UGUIOmnimaatController Controller
	{
		get;
		set;
	}

	#endregion

	#region Functions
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

	public void SetActor(Actor actor)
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
				// Needs Controller to be set first; the prototype is copied only once and the copy
				// is reused for later actors.
				Item = Instantiate(Controller.omnimaatItemProto);
				Item.transform.SetParent(transform);
				Item.transform.ResetLocal();
				// As the last sibling, the item draws on top of the slot's other children.
				Item.transform.SetAsLastSibling();
			}

			Item.SetActor(actor);
		}
	}

	public void OnClick()
	{
		if (!enabled || Item == null)
		{
			return;
		}

		StartCoroutine(ShowShopDisplayPanel(Item.Actor));
	}

	private IEnumerator ShowShopDisplayPanel(Actor actor)
	{
		Controller.ShowExitButton(false);
		actor.Highlighted = false;
		yield return null;

		MonoSingleton<UIController>.Instance.OpenPanel("DisplayItemPanel", actor.Info.shop);
		// Waiting for the panel to appear first keeps the close-wait loop below from ending at
		// once.
		while (!MonoSingleton<UIController>.Instance.IsPanelActive("DisplayItemPanel"))
		{
			yield return null;
		}

		// wait for close
		while (MonoSingleton<UIController>.Instance.IsPanelActive("DisplayItemPanel"))
		{
			yield return null;
		}

		actor.Highlighted = true;
		Controller.ShowExitButton(true);
	}
	#endregion

	#region IPointerEnterHandler implementation
	public void OnPointerEnter(PointerEventData eventData)
	{
		if (Item != null)
		{
			Controller.tooltip.ShowTooltip(TooltipText, transform.position + Vector3.up * TooltipElevation);
		}
	}
	#endregion

	#region IPointerExitHandler implementation
	public void OnPointerExit(PointerEventData eventData)
	{
		if (Item != null)
		{
			Controller.tooltip.HideTooltip();
		}
	}
	#endregion

	#region IPointerClickHandler implementation
	public void OnPointerClick(PointerEventData eventData)
	{
		OnClick();
	}
	#endregion

	/// <summary>
	/// Distance in world units above the slot's position at which the tooltip appears.
	/// </summary>
	private static readonly float TooltipElevation = 0.2f;
}
