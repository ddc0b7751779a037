using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// In Awake, activates up to transformsToActivate grandchildren. It visits the direct children in
/// random order and each child's own children in hierarchy order.
/// </summary>
public class RefectoriumNpcActivator : MonoBehaviour
{
    private void Awake()
    {
        var count = transformsToActivate;
        foreach (var child in transform.Cast<Transform>().OrderBy(t => Random.value))
        {
            foreach (var tr in child)
            {
                ((Transform) tr).gameObject.SetActive(true);
                // Stops when the count reaches zero; a count of 0 or less never reaches zero, so
                // every grandchild is activated.
                if (--count == 0)
                    return;
            }
        }
    }

    public int transformsToActivate = 10;
}
