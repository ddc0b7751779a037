/*
 * Sinks and shakes a rubble pile once removal starts, then can destroy it. RemovePile records a
 * start time offset by startDelay, detaches and plays the dust particle, fixes the start and end
 * positions, and may play a sound. Update then animates from those values until both the sinking
 * and the particle are finished.
 */
using UnityEngine;

/// <summary>
/// Behaviour of a rubble pile that can be cleared by the player.
/// </summary>
public class CleanableRubblePile : MonoBehaviour
{
    public float startDelay = 1;
    public float cleanTime = 3;
    public float cleanDepth = 2;
    public float shakeStrength = .05f;
    public bool destroyWhenDone = true;
    public ParticleSystem removePileParticle;
    public AudioClip removalClip;
    [Range(0f, 1f)]
    public float removalClipVolume;

    /// <summary>
    /// A value of -1 means removal has not started; it also makes repeated RemovePile calls return
    /// early.
    /// </summary>
    private float _startRemovingTime = -1;
    private Vector3 _startPosition;
    private Vector3 _endPosition;
    private bool _done;

    /// <summary>
    /// Called from elsewhere to remove this rubble pile.
    /// </summary>
    public void RemovePile()
    {
        if (_startRemovingTime != -1)
            return;

        // Until this time, progress in Update is negative and clamps to 0, so the pile waits
        // startDelay seconds before moving.
        _startRemovingTime = Time.time + startDelay;
        if (removePileParticle != null)
        {
            // Unparenting keeps the particle at its world position, so it survives when the pile
            // object is destroyed.
            removePileParticle.transform.SetParent(null, true);
            removePileParticle.Play(true);
        }
        _startPosition = transform.position;
        _endPosition = _startPosition;
        _endPosition += Vector3.down * cleanDepth;

        if (removalClip != null)
        {
            PlayAudio();
        }
    }

    private void PlayAudio()
    {
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.spatialBlend = 1f;
        SoundEffect soundEffect = gameObject.AddComponent<SoundEffect>();
        audioSource.clip = removalClip;
        soundEffect.SetLocalVolume(removalClipVolume, audioSource);
        audioSource.Play();
    }

    /// <summary>
    /// Update is called once per frame.
    /// </summary>
    public void Update()
    {
        if (_done || _startRemovingTime == -1)
            return;

        // With startDelay 1 and cleanTime 3, two seconds after RemovePile gives (2-1)/3 ≈ 0.33.
        float normalizedCleanTime = Mathf.Clamp01((Time.time - _startRemovingTime) / cleanTime);
        // Not done being cleaned, move down and shake
        if (normalizedCleanTime < 1)
        {
            // Squaring the progress eases the motion in; at progress 0.5 the pile has sunk a
            // quarter of cleanDepth.
            Vector3 p = Vector3.Lerp(_startPosition, _endPosition, normalizedCleanTime * normalizedCleanTime);
            // Adds a fresh random X and Z offset of up to ±shakeStrength/2 each frame.
            p += Vector3.right * (Random.value * shakeStrength - shakeStrength / 2) + Vector3.forward * (Random.value * shakeStrength - shakeStrength / 2);
            transform.position = p;
        }

        // When there is no particle, it counts as finished.
        bool particleIsAvailableAndFinished = removePileParticle == null ? true : !removePileParticle.isPlaying;
        // Clamp01 lets the progress reach exactly 1 once cleanTime has passed.
        _done = normalizedCleanTime == 1 && particleIsAvailableAndFinished;

        if (_done && destroyWhenDone)
        {
            // Destroys the particle component separately, since it no longer sits under this
            // object.
            if (removePileParticle != null)
                Destroy(removePileParticle);
            Destroy(gameObject);
        }
    }
}
