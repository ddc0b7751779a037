/*
 * Plays a one-shot sound for each of five game messages through the AudioSource this component
 * requires. Handlers are registered in Awake and removed in OnDestroy with the same methods, so a
 * destroyed instance stops receiving messages. Each handler skips silently when its clip is not
 * assigned.
 */
using Lornevel;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class DeVliegendeVogelAudio : MonoBehaviour
{
    public AudioClip passedObstacleSound;
    public AudioClip pickedUpPickupSound;
    public AudioClip crashedSound;
    public AudioClip projectileFiredSound;
    public AudioClip projectileHitSound;

    private AudioSource _audioSource;

    private void Awake()
    {
        _audioSource = GetComponent<AudioSource>();

        // Volume is read once here, so later changes to the sound effects volume are not picked up
        // by this source.
        _audioSource.volume = GameController.Instance.SoundEffectsMan.Volume;

        Messenger.AddListener(DeVliegendeVogelMessages.Crashed, OnCrashed);
        Messenger.AddListener(DeVliegendeVogelMessages.ItemPickedUp, OnItemPickedUp);
        Messenger.AddListener(DeVliegendeVogelMessages.ObstaclePassed, OnObstaclePassed);
        Messenger.AddListener(DeVliegendeVogelMessages.ProjectileFired, OnProjectileFired);
        Messenger.AddListener(DeVliegendeVogelMessages.ProjectileHit, OnProjectileHit);
    }

    private void OnCrashed()
    {
        if (crashedSound != null)
        {
            _audioSource.PlayOneShot(crashedSound);
        }
    }

    private void OnItemPickedUp()
    {
        if (pickedUpPickupSound != null)
        {
            _audioSource.PlayOneShot(pickedUpPickupSound);
        }
    }

    private void OnObstaclePassed()
    {
        if (passedObstacleSound != null)
        {
            _audioSource.PlayOneShot(passedObstacleSound);
        }
    }

    private void OnProjectileFired()
    {
        if (projectileFiredSound != null)
        {
            _audioSource.PlayOneShot(projectileFiredSound);
        }
    }

    private void OnProjectileHit()
    {
        if (projectileHitSound != null)
        {
            _audioSource.PlayOneShot(projectileHitSound);
        }
    }

    private void OnDestroy()
    {
        // Mirrors the five registrations in Awake; any message added there needs a matching
        // removal here.
        Messenger.RemoveListener(DeVliegendeVogelMessages.Crashed, OnCrashed);
        Messenger.RemoveListener(DeVliegendeVogelMessages.ItemPickedUp, OnItemPickedUp);
        Messenger.RemoveListener(DeVliegendeVogelMessages.ObstaclePassed, OnObstaclePassed);
        Messenger.RemoveListener(DeVliegendeVogelMessages.ProjectileFired, OnProjectileFired);
        Messenger.RemoveListener(DeVliegendeVogelMessages.ProjectileHit, OnProjectileHit);
    }
}
