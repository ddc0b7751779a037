/*
 * Panel that lays out a container's items in slots and can move them into the player's backpack.
 * Open takes ItemContainerPanelParams and fills slots one by one, waiting for each actor instance.
 * CollectContainerItems adds the items and records ItemsCollected; closing without collecting
 * records NoItemsCollected. Either way the slots are emptied.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ItemContainerPanelParams
{
    public ItemContainerBehaviour.Items[] containerItems;

    public ItemContainerPanelParams(ItemContainerBehaviour.Items[] items)
    {
        containerItems = items;
    }

    public ItemContainerPanelParams()
    {
    }
}

public class UGUIItemContainerController : UGUIBasePanelController
{
    public List<UGUIContainerSlot> containerSlots;
    public UGUIContainerItem containerItemProto;
    public UGUIInventoryTooltip tooltip;

    private ItemContainerBehaviour.Items[] containerParameters;
    private ActorManager actorManager;
    private ItemContainerStates containerState;

    public ItemContainerStates ContainerState
    {
        get { return containerState; }
    }

    /// <summary>
    /// Parameters of any other type leave the panel empty.
    /// </summary>
    public void Open(object param)
    {
        actorManager = GameController.Story.ActorMan;

        ItemContainerPanelParams parameters = param as ItemContainerPanelParams;
        if (parameters == null)
        {
            return;
        }

        containerParameters = parameters.containerItems;

        StartCoroutine(CreateActors(parameters));
    }

    /// <summary>
    /// Points every slot at this controller, even slots left empty. Item i goes to slot i, so items
    /// beyond the slot count are not shown. Each slot waits for its actor's backstage instance
    /// before showing it.
    /// </summary>
    private IEnumerator CreateActors(ItemContainerPanelParams parameters)
    {
        for (int i = 0; i < containerSlots.Count(); i++)
        {
            containerSlots[i].Controller = this;
            if (parameters.containerItems.Count() <= i)
            {
                continue;
            }

            Actor actor = actorManager.FindActorByObjectId(parameters.containerItems[i].actorId);
            actor.CreateBackstageInstance();
            while (!actor.HasActorInstance)
            {
                yield return null;
            }

            int amount = parameters.containerItems[i].amount;

            containerSlots[i].SetActor(actor, amount);
        }
    }

    /// <summary>
    /// Creates amount new actors per container entry and adds each to the backpack in one save
    /// request, which is executed once at the end.
    /// </summary>
    public void CollectContainerItems()
    {
        StateSaveRequest request = new StateSaveRequest();

        for (int i = 0; i < containerParameters.Length; i++)
        {
            Actor actor = actorManager.FindActorByObjectId(containerParameters[i].actorId);
            for (int j = 0; j < containerParameters[i].amount; j++)
            {
                actor = actorManager.CreateNewActor(actor);
                actor.AddToBackPack(request, AddToBackpackAcquireOption.Never);
            }
        }

        request.Execute();
        containerState = ItemContainerStates.ItemsCollected;
        RemoveActors();
        Actions.PressedButtonAction("CollectedItems");
        // Calls the base close directly, so the override's NoItemsCollected state is not applied
        // after collecting.
        base.OnExitClicked();
    }

    private void RemoveActors()
    {
        for (int i = 0; i < containerSlots.Count(); i++)
        {
            containerSlots[i].SetActor(null, 0);
        }
    }

    public override void OnExitClicked()
    {
        containerState = ItemContainerStates.NoItemsCollected;
        RemoveActors();
        base.OnExitClicked();
    }
}
