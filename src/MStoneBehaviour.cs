/*
 * Forwards a click on this stone, passing its GameObject, to whichever of two scene components
 * exists. If both are found, the dierie component is notified first and then the memo component.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel;
using Lornevel.Story;

public class MStoneBehaviour : MonoBehaviour, IPointerClickHandler {
    public void OnPointerClick(PointerEventData eventData) {
        var dierieComponent = FindObjectOfType<SBD_DierieACT4>();
        if (dierieComponent != null) {
            dierieComponent.OnClickMStone(gameObject);
        }

        var memoComponent = FindObjectOfType<Act4_MemoBehaviour>();
        if (memoComponent != null) {
            memoComponent.OnClickMStone(gameObject);
        }
    }
}
