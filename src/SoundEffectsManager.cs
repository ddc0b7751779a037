using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lornevel;

/// <summary>
/// Keeps every registered sound at the effects volume of the player's settings. The volume is the
/// effects volume of GameController times a fade factor that drops to 0 while a scene loads.
/// </summary>
public class SoundEffectsManager : MonoSingleton<SoundEffectsManager>
{
    public static readonly float FadeTime = 0.5f;

    private readonly List<ISoundEffect> soundEffects = new List<ISoundEffect>();
    private float fadeVolume = 1.0f;
    private Coroutine fadeRoutine;

    public float Volume
    {
        get { return MonoSingleton<GameController>.Instance.EffectsVolume * fadeVolume; }
    }

    /// <summary>
    /// Registers the sound and applies the current volume to it at once.
    /// </summary>
    public void RegisterSoundEffect(ISoundEffect soundEffect)
    {
        if (soundEffect == null)
        {
            return;
        }
        if (!soundEffects.Contains(soundEffect))
        {
            soundEffects.Add(soundEffect);
        }
        soundEffect.SyncWithGameVolume();
    }

    public void UnregisterSoundEffect(ISoundEffect soundEffect)
    {
        soundEffects.Remove(soundEffect);
    }

    /// <summary>
    /// Called by GameController when the player changes the effects volume.
    /// </summary>
    public void OnEffectsVolumeChanged()
    {
        SyncAll();
    }

    /// <summary>
    /// Brings the sounds back after a scene load.
    /// </summary>
    public void FadeSoundsIn()
    {
        StartFade(1.0f);
    }

    /// <summary>
    /// Silences the sounds while a scene loads.
    /// </summary>
    public void FadeSoundsOut()
    {
        StartFade(0.0f);
    }

    private void StartFade(float target)
    {
        if (fadeRoutine != null)
        {
            StopCoroutine(fadeRoutine);
            fadeRoutine = null;
        }
        if (!isActiveAndEnabled)
        {
            fadeVolume = target;
            SyncAll();
            return;
        }
        fadeRoutine = StartCoroutine(Fade(target));
    }

    private IEnumerator Fade(float target)
    {
        float start = fadeVolume;
        float elapsed = 0.0f;
        while (elapsed < FadeTime)
        {
            elapsed += Time.unscaledDeltaTime;
            fadeVolume = Mathf.Lerp(start, target, elapsed / FadeTime);
            SyncAll();
            yield return null;
        }
        fadeVolume = target;
        SyncAll();
        fadeRoutine = null;
    }

    private void SyncAll()
    {
        // A sound may unregister itself while it syncs, so the list is copied first.
        foreach (ISoundEffect soundEffect in soundEffects.ToArray())
        {
            if (soundEffect is Object unityObject && unityObject == null)
            {
                soundEffects.Remove(soundEffect);
                continue;
            }
            soundEffect.SyncWithGameVolume();
        }
    }
}
