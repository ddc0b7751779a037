/*
 * Fades or snaps the village's local atmosphere between its authored offsets and zero. Awake reads
 * the authored screen-overlay intensity and saturation offsets, then zeroes them at once. The two
 * public methods restore or clear them, either instantly or over two seconds. Only one fade
 * coroutine runs at a time, tracked in atmosphereLerpUpdate.
 */
using System.Collections;
using LocalAtmospheres;
using UnityEngine;

public class SBV_VernieLavaVillage_VernaAtmosphere : MonoBehaviour {
    private static readonly string VernaAtmosphere = "LocalAtPostPro";
    private static readonly float TimeToLerp = 2f;
    private ScreenOverlayIntensity screenOverlay;
    private ColorCorrection colorCorrection;
    private float offsetScreenOverlay;
    private float offsetColorCorrection;
    private Coroutine atmosphereLerpUpdate;

    private void Awake() {
        var atmosphere = GameObject.Find(VernaAtmosphere).GetComponent<LocalAtmosphere>();
        screenOverlay = atmosphere.GetComponent<ScreenOverlayIntensity>();
        colorCorrection = atmosphere.GetComponent<ColorCorrection>();
        // The offsets found in the scene at Awake become the active values that ActivateAtmosphere
        // restores.
        offsetScreenOverlay = screenOverlay.intensityOffset;
        offsetColorCorrection = colorCorrection.saturationOffset;
        // The atmosphere starts switched off.
        DeactivateAtmosphere(true);
    }

    public void DeactivateAtmosphere(bool instant) {
        // Any running fade is stopped first, so an instant set is not overwritten by a fade still
        // running.
        StopCurrentLerpUpdateIfNeeded();
        if (instant) {
            screenOverlay.intensityOffset = 0;
            colorCorrection.saturationOffset = 0;
        }
        else {
            atmosphereLerpUpdate = StartCoroutine(LerpUpdate(0, 0, TimeToLerp));
        }
    }

    public void ActivateAtmosphere(bool instant) {
        StopCurrentLerpUpdateIfNeeded();
        if (instant) {
            screenOverlay.intensityOffset = offsetScreenOverlay;
            colorCorrection.saturationOffset = offsetColorCorrection;
        }
        else {
            atmosphereLerpUpdate = StartCoroutine(LerpUpdate(offsetScreenOverlay, offsetColorCorrection, TimeToLerp));
        }
    }

    /// <summary>
    /// Fades from the current offsets, not the authored ones, so a fade reversed midway starts
    /// where it stopped. With 2 s and 0.5 s frames, t goes 0.25, 0.5, 0.75, 1.0.
    /// </summary>
    private IEnumerator LerpUpdate(float wantedScreenOverlayOffset, float wantedColorCorrectionOffset, float timeToLerp) {
        var startScreenOverlayOffset = screenOverlay.intensityOffset;
        var startColorCorrectionOffset = colorCorrection.saturationOffset;
        float time = 0;
        while (time < timeToLerp) {
            time += Time.deltaTime;
            // On the last frame t can exceed 1. Mathf.Lerp clamps it, and the assignments after
            // the loop snap the offsets to the exact targets.
            var t = time / timeToLerp;
            colorCorrection.saturationOffset = Mathf.Lerp(startColorCorrectionOffset, wantedColorCorrectionOffset, t);
            screenOverlay.intensityOffset = Mathf.Lerp(startScreenOverlayOffset, wantedScreenOverlayOffset, t);
            yield return null;
        }
        screenOverlay.intensityOffset = wantedScreenOverlayOffset;
        colorCorrection.saturationOffset = wantedColorCorrectionOffset;
        // Cleared so that the next stop call sees no running fade.
        atmosphereLerpUpdate = null;
    }

    private void StopCurrentLerpUpdateIfNeeded() {
        if (atmosphereLerpUpdate != null) {
            StopCoroutine(atmosphereLerpUpdate);
            atmosphereLerpUpdate = null;
        }
    }
}
