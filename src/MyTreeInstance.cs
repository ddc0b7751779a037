using UnityEngine;

/// <summary>
/// One placed tree, kept in TData by its position and type.
/// </summary>
[System.Serializable]
public class MyTreeInstance
{
    public Vector3 position;
    public int treeType;
}
