using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A path of nodes in world space, set on the object in the editor, that its users walk or follow
/// in order.
/// </summary>
public class iTweenPathX : MonoBehaviour
{
    public List<Vector3> nodes = new List<Vector3>();
}
