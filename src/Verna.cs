/*
 * Shows or hides Verna's balloons object on request.
 */
using UnityEngine;

public class Verna : MonoBehaviour
{
    public GameObject balloons;

    public void ToggleBalloons(bool visible)
    {
        balloons.SetActive(visible);
    }
}
