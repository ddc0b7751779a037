/*
 * Spins an optional indicator on the busy panel.
 */
using Lornevel;
using Lornevel.UI;
using UnityEngine;

public class UGUIBusyPanelController : UGUIBasePanelController
{
    public GameObject rotatingIndicator;
    public float rotateSpeed = 500;

    void Update()
    {
        if (rotatingIndicator != null)
        {
            // Turns rotateSpeed degrees per second about z; the negative angle turns it clockwise
            // as seen from the front.
            rotatingIndicator.transform.Rotate(0f, 0f, -(rotateSpeed*Time.deltaTime));
        }
    }
}
