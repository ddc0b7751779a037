using UnityEngine;

/// <summary>
/// A trigger area: colliders entering and leaving it are passed on to the object's other
/// components as OnAreaTriggerEnter and OnAreaTriggerExit.
/// </summary>
public class AreaTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        SendMessage("OnAreaTriggerEnter", other, SendMessageOptions.DontRequireReceiver);
    }

    private void OnTriggerExit(Collider other)
    {
        SendMessage("OnAreaTriggerExit", other, SendMessageOptions.DontRequireReceiver);
    }
}
