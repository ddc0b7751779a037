/*
 * Shows exactly one of the open and closed fence objects, as requested.
 */
using UnityEngine;

public class FenceBehaviour : MonoBehaviour
{
    public GameObject Open;
    public GameObject Closed;

    public void OpenFence(bool open)
    {
        Open.SetActive(open);
        Closed.SetActive(!open);
    }
}
