/*
 * Fills a fixed set of slots with the actors sold in the Omnimaat shop. The slots are filled again
 * on opening and on each item-purchased message received while the panel is enabled. Slots beyond
 * the shop's actor count are emptied.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class UGUIOmnimaatController : Lornevel.UI.UGUIBasePanelController
{
    public List<UGUIOmnimaatSlot> containerSlots;

    public UGUIOmnimaatItem omnimaatItemProto;
    public UGUIInventoryTooltip tooltip;

    public GameObject exitButton;

    public override bool DestroyOnClose { get { return true; } }
    public override bool BlockBackgroundMouseClicks { get { return true; } }
    public override bool BlurBackground { get { return true; } }

    /// <summary>
    /// The listener is added on enable and removed on disable, so purchases only refresh the panel
    /// while it is active.
    /// </summary>
    void OnEnable ()
    {
        Messenger.AddListener<Lornevel.Story.Actor>(Messages.ItemPurchased, PurchasedItem);
    }

    void OnDisable ()
    {
        Messenger.RemoveListener<Lornevel.Story.Actor>(Messages.ItemPurchased, PurchasedItem);
    }

    public void Open()
    {
        Refresh();
    }

    public void PurchasedItem(Lornevel.Story.Actor a)
    {
        Actions.PressedButtonAction("PurchasedFromOmnimaat");
        Refresh();
    }
    public void Refresh ()
    {
        StartCoroutine(CreateActors());
    }

    /// <summary>
    /// Slots are filled in order. For each actor, the coroutine waits frame by frame until its
    /// backstage instance exists before giving it to the slot, so later slots fill only after
    /// earlier actors are ready.
    /// </summary>
    private IEnumerator CreateActors()
    {
        //get actor list
        List<Actor> itemsShop = GameController.Story.ShopMan.GetShop(ShopId.Omnimaat).GetActors();

        for (int i = 0; i < containerSlots.Count; i++)
        {
            containerSlots[i].Controller = this;
            if (itemsShop.Count <= i)
            {
                containerSlots[i].SetActor(null);
            }
            else
            {
                itemsShop[i].CreateBackstageInstance(null);
                while (!itemsShop[i].HasActorInstance)
                {
                    yield return null;
                }

                containerSlots[i].SetActor(itemsShop[i]);
            }
        }
    }

    public void ShowExitButton(bool show)
    {
        exitButton.SetActive(show);
    }
}
