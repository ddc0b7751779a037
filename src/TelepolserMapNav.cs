using UnityEngine;

/// <summary>
/// A point on a Telepolser map: the spot of the navigation point locationName of the scene
/// scene.
/// </summary>
public class TelepolserMapNav : MonoBehaviour
{
    public string scene;
    public string locationName;

    public string LocationName
    {
        get { return locationName; }
    }
}
