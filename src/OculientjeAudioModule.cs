/*
 * Plays a looping 3D projecting sound from Start and, on request, short servo clips with random
 * pitch and volume. Both audio sources register with one SoundEffect, which sets their local
 * volumes. The servo source is created on the first servo call and uses soundEffect, so Start must
 * have run first.
 */
using UnityEngine;

/// <sizecoefficient>0.25</sizecoefficient>
public class OculientjeAudioModule : MonoBehaviour
{
    public AudioClip projectingClip;
    public AudioClip softServocClip;
    public AudioClip softServoLongClip;

    private SoundEffect soundEffect;
    private AudioSource loopSource;
    private AudioSource servoSource;
    /// <summary>
    /// This stays 0, so with linear rolloff the loop fades from the source position out to
    /// maxDistance.
    /// </summary>
    private float minDistance;
    private float maxDistance = 10.0f;
    private float loopVolume = 0.2f;

    private void Start()
    {
        soundEffect = gameObject.AddComponent<SoundEffect>();
        loopSource = soundEffect.AddSource(gameObject.AddComponent<AudioSource>());

        loopSource.rolloffMode = AudioRolloffMode.Linear;
        loopSource.maxDistance = maxDistance;
        loopSource.minDistance = minDistance;
        loopSource.spatialBlend = 1.0f;

        soundEffect.SetLocalVolume(loopVolume, loopSource);
        loopSource.loop = true;
        loopSource.clip = projectingClip;
        loopSource.Play();
    }

    public void SoftServo()
    {
        PlayServo(softServocClip);
    }

    public void SoftServoLong()
    {
        PlayServo(softServoLongClip);
    }

    private void PlayServo(AudioClip clip)
    {
        CreateServoSourceIfNeeded();
        // Pitch falls in 0.5–1.0 and volume in 0.1–0.4; a random value of 0.5 gives pitch 0.75 and
        // volume 0.25.
        servoSource.pitch = Random.value * 0.5f + 0.5f;
        soundEffect.SetLocalVolume(Random.value * 0.3f + 0.1f, servoSource);
        servoSource.PlayOneShot(clip);
        servoSource.spatialBlend = 1.0f;
    }

    private void CreateServoSourceIfNeeded()
    {
        // One servo source is reused, so repeated calls don't stack new components.
        if (servoSource != null) return;

        servoSource = gameObject.AddComponent<AudioSource>();
        soundEffect.AddSource(servoSource);
    }
}
