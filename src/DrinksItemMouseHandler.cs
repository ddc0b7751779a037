using UnityEngine;

// Adds extra visuals to item display
public class DrinksItemMouseHandler : MonoBehaviour
{
	public GameObject target;

	public DrinksDecorationItem item;

	bool wasOver;

	// Call SendMessage instead of Message Broadcast, to prevent calling individuals
	void OnPress(bool isUp) { if(isUp) target.SendMessage("OnPlacedItemMouseDown", item, SendMessageOptions.DontRequireReceiver); }
	/// <summary>
	/// Highlight only changes on a hover edge, so repeated hover events with the same state do
	/// nothing.
	/// </summary>
	void OnHover(bool isOver) {
		if(isOver && !wasOver) item.Highlighted = true;
		if(!isOver && wasOver) item.Highlighted = false;
		wasOver = isOver; 
	}
}
