/*
 * Gives one GameObject a layer of 3D sound: a looping compute tone, pulse clips played at random
 * intervals from a playlist, and servo or interest one-shots, each on its own AudioSource
 * registered with a SoundEffect component. Start builds the playlist, creates and configures the
 * three sources, then starts the pulse coroutine and the loop, in that order. SetMood tweens the
 * pitch of the pulse and compute sources toward a per-mood value. It first waits until Start has
 * created them, so it can be called before Start runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonocleAudioModule : MonoBehaviour
{
    public AudioClip computing;
    public AudioClip[] pulseSounds;
    public AudioClip servo;
    public AudioClip intrest;

    /// <summary>
    /// Target pitch per mood for the pulse and compute sources; DoSetMood reads this with the
    /// indexer, so a mood without an entry throws KeyNotFoundException.
    /// </summary>
    public readonly Dictionary<MonocleMood, float> moodPitches = new Dictionary<MonocleMood, float>
    {
        { MonocleMood.Normal, 1.0f },
        { MonocleMood.Bored, .5f },
        { MonocleMood.Overdrive, 1.3f },
    };

    /// <summary>
    /// These two bound the random wait in seconds before each pulse; DoPulseSound passes them to
    /// Random.Range in the order minPulseTime, maxPulseTime.
    /// </summary>
    public float maxPulseTime = 0.8f;
    public float minPulseTime = 3.0f;
    
    /// <summary>
    /// When false, the pulse coroutine still runs its timed waits but plays nothing.
    /// </summary>
    public bool doPulse = true;
    
    /// <summary>
    /// Duration in seconds of each pitch tween started by DoSetMood.
    /// </summary>
    private readonly float moodSwitchTime = 1.0f;
    private readonly float minDistance = 0f;
    private readonly float maxDistance = 10f;
    
    private readonly float loopVolume = 0.2f;

    private Playlist<AudioClip> pulsePlayList;
    
    private SoundEffect soundEffect;
    private AudioSource pulseSource;
    private AudioSource computeSource;
    private AudioSource servoSource;

    /// <summary>
    /// Random.value lies in 0..1, so the result runs from 0.1 to 0.4; for example 0.5 gives 0.5 *
    /// 0.3 + 0.1 = 0.25.
    /// </summary>
    private static float GetPulseVolume()
    {
        return Random.value * 0.3f + 0.1f;
    }

    private void Start()
    {
        pulsePlayList = new Playlist<AudioClip>(pulseSounds);

        SetupSource();
        StartCoroutine(DoPulseSound());
        ComputeSound();
    }

    private void SetupSource()
    {
        // An existing SoundEffect on the object is reused, so only one is ever created here.
        soundEffect = this.gameObject.GetComponent<SoundEffect>();
        if (soundEffect == null)
        {
            soundEffect = this.gameObject.AddComponent<SoundEffect>();
        }
            
        // The sources kept are the ones returned by soundEffect.AddSource, so later SetLocalVolume
        // calls refer to sources that SoundEffect knows about.
        pulseSource = soundEffect.AddSource(gameObject.AddComponent<AudioSource>());
        computeSource = soundEffect.AddSource(gameObject.AddComponent<AudioSource>());
        servoSource = soundEffect.AddSource(gameObject.AddComponent<AudioSource>());

        // Linear rolloff from 0 to 10 units with a spatial blend of 1 makes all three sources
        // fully 3D, fading to silence at 10 units.
        servoSource.rolloffMode = pulseSource.rolloffMode = computeSource.rolloffMode = AudioRolloffMode.Linear;

        servoSource.maxDistance = pulseSource.maxDistance = computeSource.maxDistance = maxDistance;
        servoSource.minDistance = pulseSource.minDistance = computeSource.minDistance = minDistance;
        servoSource.spatialBlend = pulseSource.spatialBlend = computeSource.spatialBlend = 1;    
    }

    private IEnumerator DoPulseSound()
    {
        while (enabled)
        {
            // The end time is taken once as an absolute time; the inner loop then yields one frame
            // at a time until it passes.
            float waitTime = Time.time + Random.Range(minPulseTime, maxPulseTime);
            
            while (Time.time < waitTime)
            {
                yield return null;
            }
            
            // Skipping here still loops back to a fresh wait, so turning doPulse back on takes
            // effect after the next timer runs out.
            if (!doPulse)
            {
                continue;
            }
            
            AudioClip clip = pulsePlayList.Next();
            
            // A null clip from the playlist skips only this cycle.
            if (clip == null)
            {
                continue;
            }

            // Volume is set before every PlayOneShot, so each pulse gets its own random loudness.
            soundEffect.SetLocalVolume(GetPulseVolume(), pulseSource);
            
            pulseSource.PlayOneShot(clip);
        }
    }

    private void ComputeSound()
    {
        soundEffect.SetLocalVolume(loopVolume, computeSource);
        
        computeSource.loop = true;
        computeSource.clip = this.computing;
        computeSource.Play();
    }

    public void SetMood(MonocleMood mood)
    {
        StartCoroutine(DoSetMood(mood));
    }

    private IEnumerator DoSetMood(MonocleMood mood)
    {
        // SetupSource in Start assigns these, so a mood set before Start is held here until they
        // exist.
        while (pulseSource == null || computeSource == null)
        {
            yield return null;
        }
        
        // Two separate tweens run at the same time, one per source, both reaching the mood pitch
        // after moodSwitchTime.
        iTween.AudioTo(gameObject, iTween.Hash(
            iTweenX.audioSource, pulseSource,
            iTweenX.pitch, moodPitches[mood],
            iTweenX.time, moodSwitchTime));

        iTween.AudioTo(gameObject, iTween.Hash(
            iTweenX.audioSource, computeSource,
            iTweenX.pitch, moodPitches[mood],
            iTweenX.time, moodSwitchTime));
    }

    private void OnServo()
    {
        // Pitch is random from 0.5 to 1.0, and volume from 0.1 to 0.4 is set through SoundEffect.
        servoSource.pitch = Random.value * 0.5f + 0.5f;
        soundEffect.SetLocalVolume(Random.value * 0.3f + 0.1f, servoSource);
        servoSource.PlayOneShot(servo);
    }

    private void Intrest()
    {
        // Pitch is random from 0.6 to 1.0, and volume from 0.4 to 0.6 is written straight onto the
        // source.
        servoSource.pitch = Random.value * 0.4f + 0.6f;
        servoSource.volume = Random.value * 0.2f + .4f;
        servoSource.PlayOneShot(intrest);
    }
}
