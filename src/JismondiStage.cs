/*
 * Freezing disables every FloatingObject under the stage. Opening the hatch hides the closed parts
 * and shows the open ones, and the elevator trigger is toggled on request.
 */
using UnityEngine;

public class JismondiStage : MonoBehaviour
{
    public GameObject[] HiddenHatchParts;
    public GameObject[] OpenHatchParts;
    public GameObject elevatorTrigger;    

    public void SetFreezeVisually(bool isFrozen)
    {
        // With default arguments GetComponentsInChildren includes this object itself and skips
        // inactive children.
        var objects = gameObject.GetComponentsInChildren<FloatingObject>();
        foreach (var obj in objects)
        {
            obj.enabled = !isFrozen;
        }    
    }

    public void OpenHatch()
    {
        foreach(var obj in HiddenHatchParts)
        {
            obj.SetActive(false);
        }
        foreach(var obj in OpenHatchParts)
        {
            obj.SetActive(true);
        }
    }

    public void ToggleLevelTrigger(bool active)
    {
        elevatorTrigger.SetActive(active);
    }
}
