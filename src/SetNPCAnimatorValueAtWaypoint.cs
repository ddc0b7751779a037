/*
 * When a waypoint follower arrives, writes one inspector-set value into the follower's Animator
 * parameter named valueName, with type choosing the setter; followers without an Animator are
 * skipped.
 */
using UnityEngine;

public class SetNPCAnimatorValueAtWaypoint : MonoBehaviour {
    public enum ValType {
        Int, Float, Bool
    }

    public string valueName;
    public ValType type;
    public int intValue;
    public float floatValue;
    public bool boolValue;

    void WaypointFollowerArrived(WaypointFollowerArrival parameters) {
        var anim = parameters.follower.GetComponent<Animator>();
        if (anim == null) {
            return;
        }

        // Only the value field matching type is applied; the other two are ignored.
        if (type == ValType.Int) {
            anim.SetInteger(valueName, intValue);
        }
        if (type == ValType.Float) {
            anim.SetFloat(valueName, floatValue);
        }
        if (type == ValType.Bool) {
            anim.SetBool(valueName, boolValue);
        }
    }
}
