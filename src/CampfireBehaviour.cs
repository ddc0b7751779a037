/*
 * Switches a campfire between lit and out. While out, it carries a BackpackItemTarget for the fire
 * stone. Picking that item relights the fire and tells sibling components that it was lit.
 */
using UnityEngine;

/// <sizecoefficient>0.2</sizecoefficient>
public class CampfireBehaviour : MonoBehaviour
{
    public GameObject LitEffectsParent;
    public Transform useItemAnchor;
    private BackpackItemTarget itemTarget;

    public void PutFireOut()
    {
        LitEffectsParent.SetActive(false);
        itemTarget = gameObject.AddComponent<BackpackItemTarget>();
        itemTarget.Init(useItemAnchor, Lornevel.Story.ActorId.FireStone);
        Lit = false;
    }

    public bool Lit { get; set; }

    public void SetOnFire()
    {
        LitEffectsParent.SetActive(true);
        // The item target is removed so the fire stone is no longer accepted while the fire is
        // lit.
        Destroy(itemTarget);
        itemTarget = null;
        Lit = true;
    }

    private void OnItemPicked(ItemPickedParams pickResult)
    {
        SetOnFire();
        // Any component on this object may react to the relight; none is required to.
        SendMessage("FireHasBeenLit", SendMessageOptions.DontRequireReceiver);
    }
}
