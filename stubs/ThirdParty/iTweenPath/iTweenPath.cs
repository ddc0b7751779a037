// Stand-in for the iTween Visual Path Editor: a named list of path nodes that iTween can look up by name.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    private static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>(StringComparer.OrdinalIgnoreCase);

    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    private void OnEnable()
    {
        if (!string.IsNullOrEmpty(pathName))
        {
            paths[pathName] = this;
        }
    }

    private void OnDisable()
    {
        iTweenPath registered;
        if (!string.IsNullOrEmpty(pathName) && paths.TryGetValue(pathName, out registered) && registered == this)
        {
            paths.Remove(pathName);
        }
    }

    /// <summary>The nodes of the enabled path of that name, or null when there is none.</summary>
    public static Vector3[] GetPath(string requestedName)
    {
        iTweenPath path;
        if (requestedName != null && paths.TryGetValue(requestedName, out path) && path != null)
        {
            return path.nodes.ToArray();
        }
        Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
        return null;
    }
}
