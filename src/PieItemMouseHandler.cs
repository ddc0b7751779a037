/*
 * Passes pointer events on a placed piece to its item. A press with isUp true sends
 * OnPlacedItemMouseDown, with the item, to the target, and hover changes turn the item's highlight
 * on or off only on entering or leaving.
 */
using UnityEngine;

public class PieItemMouseHandler : MonoBehaviour {

    public GameObject target;
    public PieDecorationItem item;
    private bool wasOver;

    void OnPress (bool isUp)
    {
        if (isUp) target.SendMessage("OnPlacedItemMouseDown", item, SendMessageOptions.DontRequireReceiver);
    }
    void OnHover (bool isOver)
    {

        if (isOver && !wasOver)
        {
            item.Highlighted = true;
        }

        if (!isOver && wasOver)
        {
            item.Highlighted = false;
        }


        wasOver = isOver;
    }

}
