/*
 * On click, opens the door once by tweening its local Y rotation to 270 degrees over 1.5 seconds
 * with a bouncing ease.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class IceCreamDoorBehaviour : MonoBehaviour, IPointerClickHandler
{
    const float openTime = 1.5f;
    const float angle = 270f;
    bool _open;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!_open)
        {
            // The flag is set before the tween starts, so later clicks never start a second tween.
            _open = true;
            iTween.RotateTo(gameObject, iTween.Hash(
                    iTweenX.y, angle,
                    iTweenX.islocal, true,
                    iTweenX.time, openTime,
                    iTweenX.easeType, iTween.EaseType.easeOutBounce
                ));
        }
    }
}
