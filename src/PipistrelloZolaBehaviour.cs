/*
 * Activates the Zola visual; nothing here hides it again.
 */
using UnityEngine;

public class PipistrelloZolaBehaviour : MonoBehaviour
{
    public GameObject zolaVisual;

    public void ShowZola()
    {
        zolaVisual.SetActive(true);
    }
}
