/*
 * Shows exactly one of two fires: the small one when isSmall is true, otherwise the big one.
 */
using UnityEngine;

public class OriginalFireBehaviour : MonoBehaviour
{
    public GameObject bigFire;
    public GameObject smallFire;

    public void ToggleFire(bool isSmall)
    {
        bigFire.SetActive(!isSmall);
        smallFire.SetActive(isSmall);
    }
}
