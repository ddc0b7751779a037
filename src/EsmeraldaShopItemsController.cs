/*
 * Clones itself by adding a new, field-less copy of the component to the target object.
 */
using Lornevel.Story;
using UnityEngine;

public class EsmeraldaShopItemsController : MonoBehaviour, IClonableBehaviour
{
    public MonoBehaviour CopyTo(GameObject obj)
    {
        var result = obj.AddComponent<EsmeraldaShopItemsController>();
        return result;
    }
}
