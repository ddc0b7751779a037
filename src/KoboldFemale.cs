/*
 * Shows the rake only when passed 1 and hides it for any other value.
 */
using UnityEngine;

public class KoboldFemale : MonoBehaviour
{
    public GameObject rake;

    void ShowRake(int doShow)
    {
        rake.SetActive(doShow == 1);
    }
}
