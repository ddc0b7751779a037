/*
 * Shows igloo building progress by enabling the first given number of stage renderers.
 */
using UnityEngine;

public class IglooBehaviour : MonoBehaviour
{
    public static readonly int BlocksToGive = 4;
    public static readonly string BlocksGiven = "blocksgiven";

    public Renderer[] stateRenderers;

    public void SetIgloBuildingState(double blocks)
    {
        // A fractional count rounds up, so 2.5 enables indices 0 to 2. Renderers are never
        // disabled here.
        for (int i = 0; i < blocks; i++)
        {
            stateRenderers[i].enabled = true;
        }
    }
}
