/*
 * Fades or snaps the swamp's local atmosphere between its authored offsets and zero, if the scene
 * contains one. Awake reads the screen-overlay intensity and saturation components and their
 * authored offsets, then zeroes them at once. The public methods restore or clear those offsets
 * instantly or over two seconds. Only one fade coroutine runs at a time.
 */
using System.Collections;
using LocalAtmospheres;
using UnityEngine;

public class SBV_VernieSwamp_YukiAtmosphere : MonoBehaviour {
    private static readonly string YukiAtmosphere = "LocalAtPostPro";
    private static readonly float TimeToLerp = 2f;
    private bool _atmosphereAvailable;
    private ScreenOverlayIntensity screenOverlay;
    private ColorCorrection colorCorrection;
    private float offsetScreenOverlay;
    private float offsetColorCorrection;
    private Coroutine atmosphereLerpUpdate;

    private void Awake() {
        var atmosphereInScene = GameObject.Find(YukiAtmosphere);
        // When the named object is missing, the flag stays false and both public methods do
        // nothing.
        _atmosphereAvailable = atmosphereInScene != null;
        if (_atmosphereAvailable) {
            // The components are read directly from the found object.
            screenOverlay = atmosphereInScene.GetComponent<ScreenOverlayIntensity>();
            colorCorrection = atmosphereInScene.GetComponent<ColorCorrection>();
            offsetScreenOverlay = screenOverlay.intensityOffset;
            offsetColorCorrection = colorCorrection.saturationOffset;
            // The atmosphere starts switched off whenever it exists.
            DeactivateAtmosphere(true);
        }
    }

    public void DeactivateAtmosphere(bool instant) {
        if (_atmosphereAvailable) {
            // A running fade is stopped before the new change, so a fade and an instant set never
            // compete.
            StopCurrentLerpUpdateIfNeeded();
            if (instant) {
                screenOverlay.intensityOffset = 0;
                colorCorrection.saturationOffset = 0;
            }
            else {
                atmosphereLerpUpdate = StartCoroutine(LerpUpdate(0, 0, TimeToLerp));
            }
        }
    }

    public void ActivateAtmosphere(bool instant) {
        if (_atmosphereAvailable) {
            StopCurrentLerpUpdateIfNeeded();
            if (instant) {
                screenOverlay.intensityOffset = offsetScreenOverlay;
                colorCorrection.saturationOffset = offsetColorCorrection;
            }
            else {
                atmosphereLerpUpdate =
                    StartCoroutine(LerpUpdate(offsetScreenOverlay, offsetColorCorrection, TimeToLerp));
            }
        }
    }

    /// <summary>
    /// Starts from the offsets as they are now, so a fade interrupted halfway and reversed carries
    /// on from that point. For example, at 2 s with 0.25 s frames it takes eight steps.
    /// </summary>
    private IEnumerator LerpUpdate(float wantedScreenOverlayOffset, float wantedColorCorrectionOffset, float timeToLerp) {
        var startScreenOverlayOffset = screenOverlay.intensityOffset;
        var startColorCorrectionOffset = colorCorrection.saturationOffset;
        float time = 0;
        while (time < timeToLerp) {
            time += Time.deltaTime;
            // t can pass 1 on the final frame. Mathf.Lerp clamps it, and the target values are
            // assigned after the loop.
            var t = time/timeToLerp;
            colorCorrection.saturationOffset = Mathf.Lerp(startColorCorrectionOffset, wantedColorCorrectionOffset, t);
            screenOverlay.intensityOffset = Mathf.Lerp(startScreenOverlayOffset, wantedScreenOverlayOffset, t);
            yield return null;
        }
        screenOverlay.intensityOffset = wantedScreenOverlayOffset;
        colorCorrection.saturationOffset = wantedColorCorrectionOffset;
        // Reset so that the stop helper sees no running fade.
        atmosphereLerpUpdate = null;
    }

    private void StopCurrentLerpUpdateIfNeeded() {
        if (atmosphereLerpUpdate != null) {
            StopCoroutine(atmosphereLerpUpdate);
            atmosphereLerpUpdate = null;
        }
    }
}
