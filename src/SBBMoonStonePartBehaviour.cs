using UnityEngine;
using Lornevel;

//Behaviour for the parts of the moon stone which uses a specific layer to make seen through other collision layers

[RequireComponent(typeof(Collider))]
public class SBBMoonStonePartBehaviour : MonoBehaviour
{
	/// <summary>
	/// Equipping the item moves the part from the interactive layer to the special layer so it can
	/// be seen through other collision layers; unequipping moves it back.
	/// </summary>
	private static readonly int InteractiveLayer = 14;
	private static readonly int SpecialLayer = 18;
	public Renderer partRenderer;

	/// <summary>
	/// Parts start hidden and cannot be picked up until the item is equipped.
	/// </summary>
	protected void Start()
	{
		ToggleCollectible(false);
		ToggleRenderers(false);
	}

    private void OnEnable()
    {
        Messenger.AddListener<Lornevel.Story.Actor>(Messages.ItemEquiped, OnItemEquiped);
        Messenger.AddListener<Lornevel.Story.Actor>(Messages.ItemUnequiped, OnItemUnequiped);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<Lornevel.Story.Actor>(Messages.ItemEquiped, OnItemEquiped);
        Messenger.RemoveListener<Lornevel.Story.Actor>(Messages.ItemUnequiped, OnItemUnequiped);
    }
		
	private void ToggleRenderers(bool setActive)
	{
        partRenderer.enabled = setActive;
	}

	private void ToggleCollectible(bool collectible)
	{
		GetComponent<Collider>().enabled = collectible;
	}

    private void OnItemEquiped(Lornevel.Story.Actor item)
    {
        // Only the Luna magnifying glass reveals the parts; all other equip events are ignored.
        if (item.State.ObjectId != (int)Lornevel.Story.ActorId.LunaMagnifyingGlass)
            return;

		ToggleRenderers(true);
		ToggleCollectible(true);

        SwitchLayers(SpecialLayer);
    }

    private void OnItemUnequiped(Lornevel.Story.Actor item)
    {
        if (item.State.ObjectId != (int)Lornevel.Story.ActorId.LunaMagnifyingGlass)
            return;

		ToggleRenderers(false);
		ToggleCollectible(false);

		SwitchLayers(InteractiveLayer);
    }

    private void SwitchLayers(int layer)
    {
        // Only the renderer's object changes layer, not this collider's object.
        partRenderer.gameObject.layer = layer;
    }
}
