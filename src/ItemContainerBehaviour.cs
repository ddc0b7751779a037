/*
 * A clickable container whose "empty" flag lives in its actor's state. When it is not empty and
 * the player is within 3 units, a click opens the item container panel with the configured items.
 * Once the panel reports the items collected, the container marks itself empty, saves and drops
 * its highlight.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

public class ItemContainerBehaviour : MonoBehaviour, IPointerClickHandler, IClonableBehaviour
{
    [Serializable]
    public class Items
    {
        public ActorId actorId;
        public int amount = 1;
    }

    public Items[] items;

    private static readonly float InteractionDistance = 3;  

    private Actor Actor
    {
        get { return GetComponent<ActorInfo>().Actor; }
    }

    private bool IsEmpty
    {
        get { return Actor.State.GetBool("empty"); }
        set { Actor.State.SetBool("empty", value); }
    }

    private void Start()
    {
        // The highlight is added only while items remain.
        if (!IsEmpty)
        {
            gameObject.AddComponent<ActorHighlight>();
        }
    }

    private void OnClick()
    {
        var dist = Vector3.Distance(transform.position, MonoSingleton<GameController>.Instance.Player.transform.position);
        if (dist > InteractionDistance)
        {
            return;
        }
        if (!IsEmpty)
        {
            MonoSingleton<UIController>.Instance.OpenPanel(
                "ItemContainerPanel",
                new ItemContainerPanelParams {containerItems = items},
                OnItemReceived);
        }
    }

    private void OnItemReceived(IPanelController controller)
    {
        var c = controller as UGUIItemContainerController;
        // Ignores any other panel, and a panel closed without collecting, so the container stays
        // full.
        if (c == null || c.ContainerState != ItemContainerStates.ItemsCollected)
        {
            return;
        }
        Actor.State.SetBool("empty", true);
        StateSaveRequest.SaveState(Actor.State);
        if (gameObject.GetComponent<ActorHighlight>() != null)
        {
            Destroy(gameObject.GetComponent<ActorHighlight>());
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
    }

    public MonoBehaviour CopyTo(GameObject obj)
    {
        var copy = obj.AddComponent<ItemContainerBehaviour>();
        // Copies the array reference, so the original and the copy share the same Items objects.
        copy.items = items;
        
        return copy;
    }
}
