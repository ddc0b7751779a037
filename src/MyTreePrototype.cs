/*
 * Serializable holder for the prefab that one tree type spawns.
 */
using UnityEngine;

[System.Serializable]
public class MyTreePrototype
{
    public GameObject prefab;

    public MyTreePrototype(GameObject prefab)
    {
        this.prefab = prefab;
    }
}
