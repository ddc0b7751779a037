/*
 * Forwards an OnStoppedMoving message to the named method on the target, tolerating a missing
 * receiver.
 */
using UnityEngine;

public class StoppedMovingHandler : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    private void OnStoppedMoving()
    {
        target.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
    }
}
