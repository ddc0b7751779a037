/*
 * Forwards clicks on this bucket to its ColorWheelZoneController, passing the bucket's GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ColorBucket : MonoBehaviour, IPointerClickHandler
{
    public ColorWheelZoneController controller;

    public void OnPointerClick(PointerEventData eventData)
    {
        controller.OnClickBucket(gameObject);
    }
}
