/*
 * Shows or hides a battery visual by setting whether its GameObject is active.
 */
using UnityEngine;

public class NDotoDreamlineControlPanelBehaviour : MonoBehaviour
{
       public GameObject batteryVisual;
       
       public void ToggleBatteryVisual(bool visible)
    {
        batteryVisual.SetActive(visible);
    }
}
