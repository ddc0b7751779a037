using System;
using UnityEngine;

/// <summary>
/// Holds a scene's settings for each platform and sets the camera's view for the debug console.
/// </summary>
public class PlatformManager : MonoBehaviour
{
    /// <summary>
    /// The settings of the scene on one platform.
    /// </summary>
    [Serializable]
    public class PlatformSettings
    {
        public RuntimePlatform platform;
        /// <summary>
        /// Switches off the rolling-world bending of the scene on this platform.
        /// </summary>
        public bool bendingDisabled;
    }

    public PlatformSettings[] platformSettings = new PlatformSettings[0];

    /// <summary>
    /// The settings for the platform the game runs on, or null when the scene has none for it.
    /// </summary>
    public PlatformSettings GetCurrentPlatformSettings()
    {
        if (platformSettings == null)
        {
            return null;
        }
        return Array.Find(platformSettings, settings => settings != null && settings.platform == Application.platform);
    }

    public void SetFieldOfView(int fieldOfView)
    {
        Camera camera = Camera.main;
        if (camera == null)
        {
            Debug.LogWarning("PlatformManager: no main camera to set the field of view of");
            return;
        }
        camera.fieldOfView = fieldOfView;
    }

    public void SetFarClipPlane(int farClipPlane)
    {
        Camera camera = Camera.main;
        if (camera == null)
        {
            Debug.LogWarning("PlatformManager: no main camera to set the far clip plane of");
            return;
        }
        camera.farClipPlane = farClipPlane;
    }
}
