/*
 * Clicking this object hands its set color to the zone controller's ChooseColor.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ColorTrigger : MonoBehaviour, IPointerClickHandler
{
    public ColorWheelZoneController CWZcontroller;
    public Color color;

    private void OnClick()
    {
        CWZcontroller.ChooseColor(color);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        // Marks the pointer event as used after the color is chosen.
        eventData.Use();
    }
}
