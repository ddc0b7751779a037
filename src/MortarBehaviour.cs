/*
 * Switches two visual objects on or off independently. ClearVisual hides both of them by turning
 * each one off.
 */
using UnityEngine;

public class MortarBehaviour : MonoBehaviour
{
    public GameObject wasilangos;
    public GameObject kijani;

    public void ClearVisual()
    {
        ToggleWasilangos(false);
        ToggleKijani(false);
    }

    public void ToggleWasilangos(bool active)
    {
        wasilangos.SetActive(active);
    }

    public void ToggleKijani(bool active)
    {
        kijani.SetActive(active);
    }
}
