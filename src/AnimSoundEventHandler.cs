using UnityEngine;
using Lornevel;

/// <summary>
/// Receives the sound events of an object's animations and plays their clips at the effects
/// volume, never louder than maxVolume (0 silences the events).
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AnimSoundEventHandler : MonoBehaviour
{
    [Range(0, 1)]
    public float maxVolume = 1.0f;

    private AudioSource source;

    private AudioSource Source
    {
        get
        {
            if (source == null)
            {
                source = GetComponent<AudioSource>();
                if (source == null)
                {
                    source = gameObject.AddComponent<AudioSource>();
                }
            }
            return source;
        }
    }

    /// <summary>
    /// Animation event: plays the clip once.
    /// </summary>
    public void PlaySound(AudioClip clip)
    {
        if (clip == null || maxVolume <= 0)
        {
            return;
        }
        Source.PlayOneShot(clip, maxVolume * MonoSingleton<SoundEffectsManager>.Instance.Volume);
    }
}
