/*
 * Shows motorPart when it is active and, if objToDisable is assigned, shows that object only while
 * the part is hidden.
 */
using UnityEngine;

using Lornevel;
using Lornevel.Story;

public class MotorPartBehaviour : MonoBehaviour {
    public string questCondition;
    public Lornevel.Story.ActorId motorPartId;
    public GameObject motorPart;
    public GameObject objToDisable;

    public void SetPartActive (bool active) {
        motorPart.SetActive (active);
        if (objToDisable != null) {
            objToDisable.SetActive (!active);
        }
    }
}
