/*
 * On Start, hides a door object found by its full hierarchy path, then reports itself loaded
 * through ISceneLoadable and asks to be unregistered once finished.
 */
using UnityEngine;

public class EtceteraDoor : MonoBehaviour, ISceneLoadable
{
    private bool _loadableLoaded;


    // ISceneLoadable implementation

    public bool IsLoadableLoaded
    {
        get { return _loadableLoaded; }
    }

    public bool UnregisterWhenFinished
    {
        get { return true; }
    }


    // MonoBehaviour Implementation

    private void Start()
    {
        GameObject EtceteraDoorInside = GameObject.Find("Corridor_placeholders/Corridor_01/Segment9/EtceteraDoorMaster/NonActive/Inside_003/EtCeteraDoor");
        EtceteraDoorInside.SetActive(false);

        _loadableLoaded = true;
    }
}
