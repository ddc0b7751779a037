/*
 * Hides the referenced time thermos object when asked.
 */
using UnityEngine;

public class TimeThief : MonoBehaviour
{
    public GameObject TimeThermos;

    public void HideTimeThermos()
    {
        TimeThermos.SetActive(false);
    }
}
