/*
 * Reveals dream machine parts one by one. Each method activates only its own object and none
 * deactivates any, so parts can be added in any order and stay shown. Repeated calls have no
 * further effect.
 */
using UnityEngine;

public class PlanetapieDreamMachineBehaviour : MonoBehaviour
{
    public GameObject bolts;
    public GameObject pump;
    public GameObject chewingGumMachine;
    public GameObject chimney;
    public GameObject bed;
    public GameObject monitor;
    public GameObject Handles;

    public void ShowBolts()
    {
        bolts.SetActive(true);
    }

    public void ShowPump()
    {
        pump.SetActive(true);
    }

    public void ShowChewingGumMachine()
    {
        chewingGumMachine.SetActive(true);
    }

    public void ShowChimney()
    {
        chimney.SetActive(true);
    }

    public void ShowBed()
    {
        bed.SetActive(true);
    }

    public void ShowMonitor()
    {
        monitor.SetActive(true);
    }

    public void ShowHandles()
    {
        Handles.SetActive(true);
    }
}
