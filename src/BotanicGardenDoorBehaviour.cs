/*
 * Opens a gate of two trees: they swing 55 degrees apart about z, the darkness overlays go to
 * transparent black, child lights are hidden, the blocking collider is switched off and the
 * pathfinding graph update is applied. OpenDoor does this at once; OpenDoorAnimated tweens the
 * trees and colours over 0.6 seconds.
 */
using UnityEngine;
using Pathfinding;

public class BotanicGardenDoorBehaviour : MonoBehaviour
{
    /// <summary>
    /// Fetched from this object in Awake; both open methods apply it.
    /// </summary>
    private GraphUpdateScene _graphUpdateScene;

    public GameObject treeLeft;
    public GameObject treeRight;
    public Renderer darknessDecalRenderer;
    public Renderer darknessRenderer;
    public GameObject gateCollider;

    private const int _openDoorAngle = 55;
    private const float _openDoorTime = 0.6f;

    private void Awake()
    {
        _graphUpdateScene = GetComponent<GraphUpdateScene>();
    }

    public void OpenDoor()
    {
        treeLeft.transform.Rotate(0, 0, -_openDoorAngle);
        treeRight.transform.Rotate(0, 0, _openDoorAngle);
        darknessDecalRenderer.material.SetColor("_Color", new Color(0, 0, 0, 0));
        darknessRenderer.material.SetColor("_Color", new Color(0, 0, 0, 0));
        DisableLights();
        gateCollider.SetActive(false);
        _graphUpdateScene.Apply();
    }

    public void OpenDoorAnimated()
    {
        // Targets are the current world Euler angles plus the swing, e.g. a left tree at z=10
        // heads for z=-45.
        Vector3 destRotate1 = treeLeft.transform.rotation.eulerAngles + new Vector3(0, 0, -_openDoorAngle);
        Vector3 destRotate2 = treeRight.transform.rotation.eulerAngles + new Vector3(0, 0, _openDoorAngle);

        iTween.RotateTo(treeLeft, destRotate1, _openDoorTime);
        iTween.RotateTo(treeRight, destRotate2, _openDoorTime);
        iTween.ColorTo(darknessDecalRenderer.gameObject, new Color(0, 0, 0, 0), _openDoorTime);
        iTween.ColorTo(darknessRenderer.gameObject, new Color(0, 0, 0, 0), _openDoorTime);
        DisableLights();
        gateCollider.SetActive(false);
        _graphUpdateScene.Apply();
    }

    private void DisableLights()
    {
        ScaleLights[] scaleLights = GetComponentsInChildren<ScaleLights>();
        foreach (ScaleLights scaleLight in scaleLights)
        {
            scaleLight.gameObject.SetActive(false);
        }
    }


}
