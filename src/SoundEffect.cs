using System.Collections.Generic;
using UnityEngine;
using Lornevel;

/// <summary>
/// Plays the AudioSources of its GameObject at the effects volume. Each source keeps a local
/// volume (0..1) that is multiplied by the game's effects volume. The sources on the GameObject
/// when it wakes are taken up; later ones are added with AddSource or SetLocalVolume.
/// </summary>
public class SoundEffect : MonoBehaviour, ISoundEffect
{
    private readonly Dictionary<AudioSource, float> localVolumes = new Dictionary<AudioSource, float>();

    private void Awake()
    {
        foreach (AudioSource source in GetComponents<AudioSource>())
        {
            if (!localVolumes.ContainsKey(source))
            {
                localVolumes.Add(source, source.volume);
            }
        }
    }

    private void OnEnable()
    {
        MonoSingleton<SoundEffectsManager>.Instance.RegisterSoundEffect(this);
    }

    private void OnDisable()
    {
        if (MonoSingleton<SoundEffectsManager>.Instance != null)
        {
            MonoSingleton<SoundEffectsManager>.Instance.UnregisterSoundEffect(this);
        }
    }

    /// <summary>
    /// Takes the source up with its current volume as local volume; a source that is already
    /// known keeps its local volume.
    /// </summary>
    public AudioSource AddSource(AudioSource source)
    {
        if (source == null)
        {
            return null;
        }
        if (!localVolumes.ContainsKey(source))
        {
            localVolumes.Add(source, Mathf.Clamp01(source.volume));
            Sync(source);
        }
        return source;
    }

    public void RemoveSource(AudioSource source)
    {
        if (source != null)
        {
            localVolumes.Remove(source);
        }
    }

    /// <summary>
    /// Sets the source's own volume (clamped to 0..1) and applies the effects volume on top.
    /// </summary>
    public void SetLocalVolume(float volume, AudioSource source)
    {
        if (source == null)
        {
            return;
        }
        localVolumes[source] = Mathf.Clamp01(volume);
        Sync(source);
    }

    public void SyncWithGameVolume()
    {
        foreach (AudioSource source in new List<AudioSource>(localVolumes.Keys))
        {
            if (source == null)
            {
                localVolumes.Remove(source);
                continue;
            }
            Sync(source);
        }
    }

    public void DisableAllSources()
    {
        foreach (AudioSource source in localVolumes.Keys)
        {
            if (source != null)
            {
                source.enabled = false;
            }
        }
    }

    public void EnableAllSources()
    {
        foreach (AudioSource source in localVolumes.Keys)
        {
            if (source != null)
            {
                source.enabled = true;
            }
        }
    }

    private void Sync(AudioSource source)
    {
        SoundEffectsManager manager = MonoSingleton<SoundEffectsManager>.Instance;
        float gameVolume = manager != null ? manager.Volume : 1.0f;
        source.volume = localVolumes[source] * gameVolume;
    }
}
