/*
 * Toggles the smoke and incense objects of an incense spot.
 */
using UnityEngine;

public class IncenseSpot : MonoBehaviour
{
    public GameObject smoke;
    public GameObject incense;

    public void ShowSmoke(bool show)
    {
        smoke.SetActive(show);
    }

    public void ShowIncense(bool show)
    {
        incense.SetActive(show);
    } 
}
