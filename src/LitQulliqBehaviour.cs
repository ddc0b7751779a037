/*
 * Turns on the qulliq's parts. ShowQulliqLit shows the blubber, the cotton grass and the fire
 * together. Nothing here hides them again.
 */
using UnityEngine;

public class LitQulliqBehaviour : MonoBehaviour
{

    public GameObject fireblubber;
    public GameObject northPoleCottonGrass;
    public GameObject fire;

    public void ShowFireblubber()
    {
        fireblubber.SetActive(true);
    }

    public void ShowNorthPoleCottonGrass()
    {
        northPoleCottonGrass.SetActive(true);
    }

    public void ShowQulliqLit()
    {
        ShowFireblubber();
        ShowNorthPoleCottonGrass();
        fire.SetActive(true);
    }
}
