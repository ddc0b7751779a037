using UnityEngine;
using Lornevel;

public class Unicorn : MonoBehaviour {

    public Renderer[] unicornRenderers;

    /// <summary>
    /// Layer numbers must match the project's layer setup: 14 is interactive, 18 the special layer.
    /// </summary>
    static readonly int InteractiveLayer = 14;
    static readonly int SpecialLayer = 18;

    bool isVisibleInWorld;

    /// <summary>
    /// The unicorn starts on the special layer, visible only through the rainbow glasses.
    /// </summary>
    void Awake()
    {
        MakeUnicornVisibleWithGlasses();
    }

    /// <summary>
    /// With glasses on the layer is left alone; OnItemUnequiped moves it to the interactive layer
    /// later.
    /// </summary>
    public void MakeUnicornVisibleInWorld()
    {
        isVisibleInWorld = true;
        
        // Only change the unicorn layer if the player hasn't got glasses on
        if (!MonoSingleton<GameController>.Instance.
            PlayerController.IsEquipped(Lornevel.Story.ActorId.RainbowGlasses))
        {
            SwitchLayers(InteractiveLayer);
        }
    }

    /// <summary>
    /// With glasses on the layer is not changed here.
    /// </summary>
    public void MakeUnicornVisibleWithGlasses()
    {
        isVisibleInWorld = false;
        
        // Only change the unicorn layer if the player hasn't got glasses on
        if (!MonoSingleton<GameController>.Instance.
            PlayerController.IsEquipped(Lornevel.Story.ActorId.RainbowGlasses))
        {
            SwitchLayers(SpecialLayer);
        }
    }

    /// <summary>
    /// True when placed in the world or when the player wears the rainbow glasses.
    /// </summary>
    public bool VisibleForPlayer
    {
        get
        {
            return isVisibleInWorld || 
                MonoSingleton<GameController>.Instance.PlayerController.IsEquipped(
                    Lornevel.Story.ActorId.RainbowGlasses);
        }
    }

    /// <summary>
    /// Only matters when visible in the world; equip and unequip handlers move the unicorn between
    /// the two layers.
    /// </summary>
    void OnItemEquiped(Lornevel.Story.Actor item)
    {
        // If the unicorn needs to be visible in the world and item is rainbow glasses,
        // move the unicorn to the special layer.
        if (item.State.ObjectId == (int)Lornevel.Story.ActorId.RainbowGlasses && isVisibleInWorld)
        {
            SwitchLayers(SpecialLayer);
        }
    }

    void OnItemUnequiped(Lornevel.Story.Actor item)
    {
        // If the unicorn needs to be visible in the world and item is rainbow glasses,
        // move the unicorn back to the interactive layer.
        if (item.State.ObjectId == (int)Lornevel.Story.ActorId.RainbowGlasses && isVisibleInWorld)
        {
            SwitchLayers(InteractiveLayer);
        }
    }

    /// <summary>
    /// Listeners follow the enabled state so a disabled unicorn ignores equip messages.
    /// </summary>
    void OnEnable()
    {
        Lornevel.Messenger.AddListener<Lornevel.Story.Actor>(Messages.ItemEquiped, OnItemEquiped);
        Lornevel.Messenger.AddListener<Lornevel.Story.Actor>(Messages.ItemUnequiped, OnItemUnequiped);
    }

    void OnDisable()
    {
        Lornevel.Messenger.RemoveListener<Lornevel.Story.Actor>(Messages.ItemEquiped, OnItemEquiped);
        Lornevel.Messenger.RemoveListener<Lornevel.Story.Actor>(Messages.ItemUnequiped, OnItemUnequiped);
    }

    /// <summary>
    /// Only the renderers' own objects change layer, not their children.
    /// </summary>
    void SwitchLayers(int layer)
    {
        foreach (var renderer in unicornRenderers)
            renderer.gameObject.layer = layer;
    }
}
