/*
 * Loops the attached animation while the component stays enabled and plays the squeak clip each
 * time the animation restarts. Start reuses or adds an AudioSource and a SoundEffect, makes the
 * sound fully 3D at half local volume, then starts the loop.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class DonkeySign : MonoBehaviour
{
    public AudioClip squeekClip;

    private AudioSource _source;
    private Animation _animation;


    private void Start()
    {
        _animation = GetComponent<Animation>();
        _source = gameObject.GetComponent<AudioSource>();

        if (_source == null)
            _source = gameObject.AddComponent<AudioSource>();
        _source.spatialBlend = 1f;

        SoundEffect effect = gameObject.GetComponent<SoundEffect>();
        if (effect == null)
            effect = gameObject.AddComponent<SoundEffect>();
        effect.SetLocalVolume(0.5f, _source);

        StartCoroutine(WaitForAnimation());
    }

    private IEnumerator WaitForAnimation()
    {
        // Disabling a component does not stop its coroutines, so this check is what ends the loop.
        // It is tested once per animation cycle.
        while (this.enabled)
        {
            while (_animation.isPlaying)
            {
                yield return null;
            }

            if(_source.enabled)
                _source.PlayOneShot(squeekClip);

            _animation.Play();
        }

    }
}
