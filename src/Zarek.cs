/*
 * Shows or hides the assigned white cane object on request.
 */
using Lornevel;
using UnityEngine;

public class Zarek : MonoBehaviour
{
    public GameObject whitecane;

    public void SetWhiteCaneEnable(bool e)
    {
        whitecane.SetActive(e);
    }
}
