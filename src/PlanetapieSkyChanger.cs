using Lornevel;
using UnityEngine;

/// <summary>
/// based on StateTitleSky Behaviour. 
/// Toggles the correct sky within the Planetapie Scene,
/// and changes it to the Jangwa sky once we land on Jangwa
/// </summary>
public static class PlanetapieSkyChanger
{
    public static readonly string SkyParentName = "SkyParent";

    public static readonly string LornevelSkyName = "LornevelSky";

    public static readonly string SpaceSkyName = "SpaceSky";

    public static readonly string JangwaSkyName = "JangwaSky";



    /// <summary>
    /// Hides the Lornevel sky and shows either the space sky or the Jangwa sky, depending on the
    /// LandedOnPlanetapie flag. Logs an error if the parent or a child is missing.
    /// </summary>
    public static void SetSky()
    {
        var parent = GameObject.Find(SkyParentName);

        if (parent != null)
        {
            // Disabling happens first, so the skybox, background and fog set by the active child
            // are not overwritten later.
            ToggleSkyConfig(parent, LornevelSkyName, false);

            var onJangwa = SBP_TvPinCode_StartAct1.LandedOnPlanetapie;
            // Exactly one of these two is active, and only the active one applies its render
            // settings.
            ToggleSkyConfig(parent, SpaceSkyName, !onJangwa);
            ToggleSkyConfig(parent, JangwaSkyName, onJangwa);
        }
        else
        {
            NotFoundError(SkyParentName);
        }
    }

    private static void NotFoundError(string goName)
    {
        var scene = MonoSingleton<GameController>.Instance.CurrentScene;
        Debug.LogErrorFormat("No {0} found in {1}.", goName, scene);
    }

    /// <summary>
    /// Render settings are applied only when activating; deactivating leaves the skybox, camera
    /// colour and fog as they were.
    /// </summary>
    private static void ToggleSkyConfig(GameObject parent, string childName, bool active)
    {
        var child = parent.FindChild(childName);

        if (child != null)
        {
            child.SetActive(active);

            if (active)
            {
                var config = child.GetComponent<LornevelSkyConfig>();

                if (config != null)
                {
                    // apply rendersetting for the sky
                    if (config.skyMaterial != null)
                        RenderSettings.skybox = config.skyMaterial;

                    // make camera background look pretty
                    if (config.changeCameraBackgroundColor)
                    {
                        var cam = MonoSingleton<GameController>.Instance.PlayerCamera;
                        // PlayerCamera must carry a Camera component; there is no null check here.
                        cam.GetComponent<Camera>().backgroundColor = config.cameraBackgroundColor;
                    }

                    // adjust fog for specific sky
                    if (config.changeFogColor)
                    {
                        RenderSettings.fogColor = config.fogColor;
                    }
                }
            }
        }
        else
        {
            NotFoundError(childName);
        }
    }
}
