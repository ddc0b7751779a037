/*
 * Holds a plant's grid slot index and copies it when the behaviour is cloned.
 */
using UnityEngine;

public class HeronPlantInfo : MonoBehaviour, IClonableBehaviour
{
    public int index;
    
    public MonoBehaviour CopyTo(GameObject obj)
    {
        var copy = obj.AddComponent<HeronPlantInfo>();
        copy.index = index;
        return copy;
    }
}
