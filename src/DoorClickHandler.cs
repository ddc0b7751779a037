/*
 * On a pointer click, if a player exists within 20 units of trigger and is not suspended, this
 * enables trigger, suspends the player controller and walks the player to it.
 */
using Lornevel;
using UnityEngine;
using UnityEngine.EventSystems;


public class DoorClickHandler : MonoBehaviour, IPointerClickHandler {

    public GameObject trigger;

    void Start() {
        // The trigger stays inactive until a click arms it.
        trigger.SetActive(false);
    }

    void OnClick() {
        if (MonoSingleton<GameController>.Instance.HasPlayer &&
            Vector3.Distance(MonoSingleton<GameController>.Instance.Player.transform.position, trigger.transform.position) < 20) {
            var controller = MonoSingleton<GameController>.Instance.PlayerController;
            if (!controller.Suspended) {
                trigger.SetActive(true);
                controller.Suspend();
                controller.WalkTo(trigger.transform.position);
            }
        }
    }

    public void OnPointerClick(PointerEventData eventData) {
        OnClick();
        // Marks the event as used after handling it.
        eventData.Use();
    }
}
