/*
 * Keeps the amulet hidden from Awake until ShowAmulet reveals it.
 */
using UnityEngine;

public class BalthasarBehaviour : MonoBehaviour
{
    public GameObject amulet;

    private void Awake()
    {
        amulet.SetActive(false);
    }

    public void ShowAmulet()
    {
        amulet.SetActive(true);
    }
}
