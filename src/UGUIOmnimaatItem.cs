/*
 * Holds the actor shown in an Omnimaat entry and shows its icon sprite.
 */
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UGUIOmnimaatItem : MonoBehaviour
{
    public Image icon;

    public Actor Actor { get; private set; }
    public UGUIInventorySlot MySlot { get; set; }

    public void SetActor(Actor actor)
    {
        Actor = actor;
        icon.sprite = Actor.Info.IconSprite;
    }
}
