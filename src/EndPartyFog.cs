/*
 * Every frame, copies the inspector fog settings into the global RenderSettings, or only turns
 * global fog off when disabled. Its own FogMode values map one to one onto Unity's fog modes.
 */
using UnityEngine;

public class EndPartyFog : MonoBehaviour
{
    public enum FogMode 
    { 
        Linear, 
        Exponential, 
        ExponentialSquared 
    }

    public bool fogEnabled;
	public Color fogColor;
	public FogMode fogMode;
	public float start;
	public float end;
	public float density;

	private void Update ()
    {
        if (!fogEnabled)
        {
            RenderSettings.fog = false;
            return;
        }
        RenderSettings.fog = true;
        RenderSettings.fogColor = fogColor;
        switch (fogMode)
        {
            case FogMode.Linear:
                RenderSettings.fogMode = UnityEngine.FogMode.Linear;
                break;
            case FogMode.Exponential:
                RenderSettings.fogMode = UnityEngine.FogMode.Exponential;
                break;
            case FogMode.ExponentialSquared:
                RenderSettings.fogMode = UnityEngine.FogMode.ExponentialSquared;
                break;
        }
        // All three values are written in every mode. Start and end affect linear fog, and density
        // affects the exponential modes.
        RenderSettings.fogStartDistance = start;
        RenderSettings.fogEndDistance = end;
        RenderSettings.fogDensity = density;
    }
}
