/*
 * Clicking opens the display item panel with the shop from this object's ActorInfo, unless that
 * panel is already active.
 */
using UnityEngine;

using Lornevel;
using Lornevel.Story;
using UnityEngine.EventSystems;

public class MemoMouseShoesBehaviour : MonoBehaviour, IPointerClickHandler {
    private void OnClick() {
        // Prevent double behaviour when opening the panel shortly after each other.
        if (!MonoSingleton<UIController>.Instance.IsPanelActive("DisplayItemPanel")) {
            MonoSingleton<UIController>.Instance.OpenPanel("DisplayItemPanel", gameObject.GetComponent<ActorInfo>().shop);
        }
    }

    public void OnPointerClick (PointerEventData eventData) {
        OnClick ();

        // Marks the pointer event as used after handling it.
        eventData.Use ();
    }
}
