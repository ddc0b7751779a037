/*
 * Sends OnPlacedItemMouseDown with the item to target when OnPress gets true, and changes the
 * item's highlight only when the hover state flips.
 */
using UnityEngine;

public class BribraBreadItemMouseHandler : MonoBehaviour 
{
	public GameObject target;
	public BribraBreadDecorationItem item;
	private bool wasOver = false;
	
	
	void OnPress(bool isUp)
	{
		if(isUp)
		{
			target.SendMessage("OnPlacedItemMouseDown", item, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void OnHover(bool isOver)
	{
		if(isOver && !wasOver)
		{
			item.Highlighted = true;
		}
		if(!isOver && wasOver)
		{
			item.Highlighted = false;
		}
		wasOver = isOver;
	}
}
