/*
 * Shows a chosen number of wasilango objects at the gate. SetWasilangosActive(2) activates the
 * first two entries and deactivates the rest, and SetAllWasilangosActive activates every entry.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class WolfRavenGateBehaviour : MonoBehaviour
{
    public GameObject[] wasilangos;

    public void SetWasilangosActive(int amount)
    {
        for (var i = 0; i < wasilangos.Length; i++)
        {
            wasilangos[i].SetActive(i < amount);
        }
    }

    public void SetAllWasilangosActive()
    {
        for (var i = 0; i < wasilangos.Length; i++)
        {
            wasilangos[i].SetActive(true);
        }
    }
}
