using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
///     Manages the items for sale in Volume 1 for each Act.
/// </summary>
public class OmnimaatController : MonoBehaviour
{
    /// <summary>
    /// Shop setup is deferred to a coroutine because the story data may not exist yet when this
    /// object starts.
    /// </summary>
    private void Start()
    {
        StartCoroutine(SetupInitialStoreItems());
    }

    /// <summary>
    ///     Setup the intial items based on the story's data.
    /// </summary>
    /// <returns>
    ///     A Coroutine is returned.
    /// </returns>
    private System.Collections.IEnumerator SetupInitialStoreItems()
    {
        // Polls once per frame until the story, actor manager and backpack all exist; the loop
        // never ends if they never appear.
        while (GameController.Story == null || GameController.Story.ActorMan == null || GameController.Story.BackPack == null)
        {
            yield return 0;
        }

        SetShopItemsForSale();
    }

    /// <summary>
    ///     Set the shop items for sale that belong to each Act.
    /// </summary>
    private void SetShopItemsForSale()
    {
        ItemsForSale[] itemSet = GameController.Story.GetInitialItemsForSale();
        // Only entries for the current act are applied; several entries for the same act are all
        // applied.
        foreach (ItemsForSale availableItems in itemSet.Where(availableItems => availableItems.act == GameController.Story.CurrentAct))
        {
            // Add to Omnimaat.
            TrySetForSaleShopItems(availableItems.omnimaatItems);
        }
    }

    private void TrySetForSaleShopItems(List<ActorId> shopitems)
    {
        for (int i = 0; i < shopitems.Count; i++)
        {
            SetForSale(shopitems[i]);
        }
    }

    /// <summary>
    ///     Set the given ActorId to be for sale.
    /// </summary>
    /// <param name="id">The ActorId to set for sale.</param>
    private void SetForSale(ActorId id)
    {
        Shop omnimaat = GameController.Story.ShopMan.GetShop(ShopId.Omnimaat);
        // Skips items already in the shop, so running this again adds no duplicates.
        if (omnimaat.ContainsActorByObjectId(id))
            return;
        Actor actor = GameController.Story.ActorMan.FindActorByObjectId(id);
        // Items the player already bought are never offered again.
        if (actor.State.GetBool("ispurchased"))
            return;
        omnimaat.SetForSale(actor);
    }

    public void OnActivatorPressed()
    {
        // Ignores presses when the player is out of range or this component is disabled.
        if (!GetComponent<ActorInfo>().PlayerIsInRange || !enabled)
            return;
        MonoSingleton<UIController>.Instance.OpenPanel("OmnimaatPanel");
    }
}
