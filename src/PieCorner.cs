/*
 * Shows or hides the lock object on this pie corner.
 */
using UnityEngine;

public class PieCorner : MonoBehaviour
{
    public GameObject pieLock;

    public void SetPieCornerLocked(bool locked)
    {
        pieLock.SetActive(locked);
    }
}
