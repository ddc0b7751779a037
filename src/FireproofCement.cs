/*
 * Shows or hides one named child of this object, with everything beneath it, by switching its mesh
 * renderers and capsule colliders together. The object's own capsule collider is turned off at
 * start, so colliders come on only through ActivateState.
 */
using Lornevel.Story;
using UnityEngine;

public class FireproofCement : MonoBehaviour
{
    public GameObject bucket;

    public GameObject lime;
    public GameObject cement;
    public GameObject sand1;
    public GameObject sand2;
    public GameObject sand3;
    public GameObject water;

    private void Start()
    {
        // The collider starts disabled; ActivateState enables the colliders under one child by
        // name.
        if(GetComponent<CapsuleCollider>() != null)
            GetComponent<CapsuleCollider>().enabled = false;
    }

    public void ActivateState(string state, bool active)
    {
        // Throws if no child with this name exists.
        GameObject go = gameObject.FindChildRecursively(state).gameObject;

        // GetComponentsInChildren includes the named child itself but skips inactive descendants,
        // so those keep their current state.
        var mrs = go.GetComponentsInChildren<MeshRenderer>();
        if (mrs.Length > 0)
        {
            foreach (var mr in mrs)
            {
                mr.enabled = active;
            }
        }

        var colliders = go.GetComponentsInChildren<CapsuleCollider>();
        if (colliders.Length > 0)
        {
            foreach (var sc in colliders)
            {
                sc.enabled = active;
            }
        }
    }
}
