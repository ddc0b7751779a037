/*
 * Shows or hides a linked arm object by setting whether it is active.
 */
using UnityEngine;

public class MonocleNoArmToggle : MonoBehaviour
{
    public GameObject arm;

    public void SetArmVisible(bool visible)
    {
        arm.SetActive(visible);
    }
}
