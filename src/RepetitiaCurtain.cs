using UnityEngine;

/// <summary>
/// Switches between an opened and a closed object, starting closed.
/// </summary>
public class RepetitiaCurtain : MonoBehaviour
{
    public GameObject opened;
    public GameObject closed;

    private void Start()
    {
        SetOpened(false);
    }

    public void SetOpened(bool open)
    {
        // Both objects must be set; after each call exactly one of them is active.
        opened.SetActive(open);
        closed.SetActive(!open);
    }
}
