/*
 * Switches between in and out clips and drives a sound sequence alongside them. An optional start
 * sound plays first, then a looping sound for as long as the Animation component is playing, then
 * an end sound. SoundEffect sets each stage's volume on the source. The sequence runs as a
 * coroutine that each Animate call restarts.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// A version of the AnimateObject that has a looping sound as well as an ending. Example use: LargePedestalDisabled
/// </summary>
public class AnimObjectLoopingSound : AnimObjectBase
{
    public AnimationClip inClip;
    public AnimationClip outClip;

    public AudioClip startSound;
    public AudioClip animatingSound;
    public AudioClip endSound;

    [Range(0, 1)]
    public float startVolume = 1;
    [Range(0, 1)]
    public float animatingVolume = 1;
    [Range(0, 1)]
    public float endVolume = 1;

    private AudioSource source;
    /// <summary>
    /// Adds an AudioSource on first use and registers it with effect, so effect must already be set
    /// by Awake.
    /// </summary>
    private AudioSource AudioSource
    {
        get
        {
            if (source == null)
            {
                source = gameObject.AddComponent<AudioSource>();
                effect.AddSource(source);
            }
            return source;
        }
    }
    private SoundEffect effect;

    void Awake()
    {
        effect = GetComponent<SoundEffect>();
        if (startSound || animatingSound || endSound)
        {
            if (effect == null)
            {
                effect = gameObject.AddComponent<SoundEffect>();
            }
        }
    }

    public override void Animate(bool animateIn)
    {
        // The previous sequence is stopped by name before a new one starts, so two sequences never
        // run at once.
        StopCoroutine("AnimationAudio");
        AnimationClip clip = animateIn ? inClip : outClip;
        if (GetComponent<Animation>().isPlaying)
        {
            float time = (animateIn ? outClip.length : inClip.length) / 2;
            GetComponent<Animation>().CrossFade(clip.name, time);
        }
        else
        {
            GetComponent<Animation>().Play(clip.name);
        }
        StartCoroutine("AnimationAudio");
    }

    private IEnumerator AnimationAudio()
    {
        // effect is null only when Awake found no SoundEffect and no sound was assigned; the
        // sequence is then skipped.
        if (effect == null)
        {
            yield break;
        }
        // Touching AudioSource here creates the source before source is passed to SetLocalVolume
        // below.
        AudioSource.Stop();
        effect.SetLocalVolume(startVolume, source);
        if (startSound)
        {
            AudioSource.PlayOneShot(startSound);
            // The looping sound waits until the start sound has finished.
            yield return new WaitForSeconds(startSound.length);
        }
        effect.SetLocalVolume(animatingVolume, source);
        AudioSource.clip = animatingSound;
        AudioSource.loop = true;
        AudioSource.Play();
        // Polls every frame until the animation ends, then swaps the loop for the end sound.
        while (GetComponent<Animation>().isPlaying)
        {
            yield return null;
        }
        AudioSource.Stop();
        effect.SetLocalVolume(endVolume, source);
        AudioSource.PlayOneShot(endSound);
    }
}
