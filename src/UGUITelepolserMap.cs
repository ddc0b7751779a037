/*
 * Holds a map's nav points and the offsets and scales used to turn world positions into map
 * positions. MapPoints falls back to the map's TelepolserMapNav children on first read.
 */
using UnityEngine;

public class UGUITelepolserMap : MonoBehaviour
{
    private TelepolserMapNav[] mapPoints;

    public bool isSecretia;

    public float pointGenerationXOffset;
    public float pointGenerationYOffset;
    public float pointGenerationXScale;
    public float pointGenerationYScale;

    public TelepolserMapNav[] MapPoints
    {
        get
        {
            return mapPoints ?? (mapPoints = GetComponentsInChildren<TelepolserMapNav>());
        }
        set { mapPoints = value; }
    }
}
