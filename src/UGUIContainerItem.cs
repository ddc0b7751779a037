/*
 * Icon and stack count for one actor shown in a container slot.
 */
using Lornevel.Story;
using UnityEngine;
using UnityEngine.UI;

public class UGUIContainerItem : MonoBehaviour
{
    public Image icon;
    public Text instanceCounter;

    public Actor Actor { get; private set; }

    public UGUIContainerSlot MySlot { get; set; }

    public void SetActor(Actor actor, int nbInstances)
    {
        Actor = actor;

        icon.sprite = Actor.Info.IconSprite;
        // The count is hidden for one instance or fewer, though its text is still set.
        instanceCounter.gameObject.SetActive(nbInstances > 1);
        instanceCounter.text = nbInstances.ToString();
    }
}
