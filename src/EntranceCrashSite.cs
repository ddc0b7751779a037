/*
 * Shows the digging tunnel object only while the entrance is not dug out.
 */
using UnityEngine;

public class EntranceCrashSite : MonoBehaviour
{
    [SerializeField]
    private GameObject tunnelWhileDigging;

    public void SetDugOut(bool dugOut)
    {
        tunnelWhileDigging.SetActive(!dugOut);
    }
}
