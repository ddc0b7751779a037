/*
 * Plays Oxi Bells sound effects through a static method backed by the last instance to run Awake,
 * at the effects volume read once in Awake. Each clip name is cast to an index into audioclips, so
 * the enum order must match the array order.
 */
using System;
using UnityEngine;

public class OxiBellsAudio : MonoBehaviour
{

    private static OxiBellsAudio _instance;
    public AudioClip[] audioclips;

    private AudioSource _audioSource;

    void Awake()
    {
        _instance = this;
        _audioSource = GetComponent<AudioSource>();
        _audioSource.volume = Lornevel.MonoSingleton<GameController>.Instance.EffectsVolume;
    }

    public static void PlayOneShot(OxiBellsAudioClipName clip)
    {
        _instance._audioSource.PlayOneShot(_instance.audioclips[(Int32)clip]);
    }

    private void OnDestroy()
    {
        _instance = null;
    }

}
