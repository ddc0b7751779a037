/*
 * Turns on the donkey's painting animation and plays breath and snort clips at random intervals
 * through a single fully 3D AudioSource at half local volume. The two loops run independently, and
 * each clip plays only while the source is enabled.
 */
using UnityEngine;

using System.Collections;

public class PaintingDonkey : MonoBehaviour {

    private static readonly string paintTrigger = "Painting";
    
    public AudioClip paintingAudio;
    public AudioClip breathAudio;
    public AudioClip snortAudio;

    /// <summary>
    /// Breaths come every 10 to 17 s and snorts every 20 to 35 s. The float Random.Range can return
    /// either end of the range.
    /// </summary>
    private readonly float maxIntervalBreath = 17;
    private readonly float minIntervalBreath = 10;

    private readonly float maxIntervalSnort = 35;
    private readonly float minIntervalSnort = 20;

    AudioSource donkeySource;

    void Start() {
        GetComponent<Animator>().SetBool(paintTrigger, true);

        donkeySource = gameObject.AddComponent<AudioSource>();
        // A spatialBlend of 1 makes the source fully 3D, so its loudness depends on the listener's
        // distance.
        donkeySource.spatialBlend = 1f;
        var soundEffect = gameObject.AddComponent<SoundEffect>();
        soundEffect.SetLocalVolume(0.5f, donkeySource);

        StartCoroutine(BreathLoop());
        StartCoroutine(SnortLoop());
    }

    private void PlayDonkeyAudio() {
        if (donkeySource.enabled) {
            donkeySource.PlayOneShot(paintingAudio);
        }
    }

    private IEnumerator BreathLoop() {
        // The enabled check runs again after each wait and clip, so disabling the component ends
        // the loop at its next pass.
        while (enabled) {
            yield return new WaitForSeconds(Random.Range(minIntervalBreath, maxIntervalBreath));
            if (donkeySource.enabled) {
                donkeySource.PlayOneShot(breathAudio);
            }
        }
    }

    private IEnumerator SnortLoop() {
        while (enabled) {
            yield return new WaitForSeconds(Random.Range(minIntervalSnort, maxIntervalSnort));
            if (donkeySource.enabled) {
                donkeySource.PlayOneShot(snortAudio);
            }
        }
    }
}
