/*
 * Stores a float scale that starts at 1 behind a plain get/set property.
 */
using UnityEngine;

public class AnimalCatcherSlot : MonoBehaviour
{

    private float _scale = 1;

    public float Scale
    {
        get { return _scale; }
        set
        {
            _scale = value;
        }
    }
}
