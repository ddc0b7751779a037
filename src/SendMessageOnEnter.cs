/*
 * Relays trigger enter, exit and stay events and pointer clicks to targetObject by calling the
 * configured method names through SendMessage. An empty name turns that event off, and onlyPlayer
 * makes the trigger events ignore anything but the player.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel;

public class SendMessageOnEnter : MonoBehaviour, IPointerClickHandler
{
    public bool onlyPlayer;
    public string methodName;
    public string exitMethodName;
    public string clickMethodName;
    public string stayMethodName;

    public GameObject targetObject;

    void OnTriggerEnter(Collider other)
    {
        // && binds tighter than ||, so this returns when the name is empty or when onlyPlayer is
        // set and the collider is not the player.
        if (string.IsNullOrEmpty(this.methodName) || this.onlyPlayer && other.gameObject != MonoSingleton<GameController>.Instance.Player)
            return;

        // DontRequireReceiver means a target without a matching method raises no error.
        targetObject.SendMessage(this.methodName, SendMessageOptions.DontRequireReceiver);
    }

    void OnTriggerExit(Collider other)
    {
        if (string.IsNullOrEmpty(this.exitMethodName) || this.onlyPlayer && other.gameObject != MonoSingleton<GameController>.Instance.Player)
            return;

        targetObject.SendMessage(this.exitMethodName, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Unity calls this every physics step while a collider stays inside, so the stay message
    /// repeats.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (string.IsNullOrEmpty(this.stayMethodName) || this.onlyPlayer && other.gameObject != MonoSingleton<GameController>.Instance.Player)
            return;

        targetObject.SendMessage(this.stayMethodName, SendMessageOptions.DontRequireReceiver);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        this.OnClick();
        // Clicks ignore onlyPlayer; marking the event used stops further handling of it.
        eventData.Use();
    }

    private void OnClick()
    {
        if (!string.IsNullOrEmpty(this.clickMethodName))
        {
            targetObject.SendMessage(this.clickMethodName, SendMessageOptions.DontRequireReceiver);
        }
    }
}
