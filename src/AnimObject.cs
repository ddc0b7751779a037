/*
 * Plays an in or out clip on the object's Animation component, cross-fading when one is already
 * playing. A matching one-shot sound goes through a lazily created AudioSource tied to a
 * SoundEffect component.
 */
using UnityEngine;

/// <summary>
/// This should be used when you have a looping animation for your object
/// </summary>
public abstract class AnimObjectBase : MonoBehaviour
{
    public abstract void Animate(bool animateIn);
}

public class AnimObject : AnimObjectBase
{
    public AnimationClip inClip;
    public AnimationClip outClip;
    public AudioClip inSound;
    public AudioClip outSound;
    
    private AudioSource source;
    /// <summary>
    /// The source is created on first use. If a SoundEffect already exists, the source is handed to
    /// it with AddSource; otherwise a SoundEffect is added.
    /// </summary>
    private AudioSource AudioSource
    {
        get
        {
            if (source != null)
            {
                return source;
            }
            source = gameObject.AddComponent<AudioSource>();
            SoundEffect soundeffect = GetComponent<SoundEffect>();
            if (soundeffect == null)
            {
                gameObject.AddComponent<SoundEffect>();
            }
            else
            {
                soundeffect.AddSource(source);
            }
            return source;
        }
    }
        
    void Awake()
    {
        // Makes sure a SoundEffect exists up front when either sound is assigned.
        if (inSound || outSound)
        {
            if (!GetComponent<SoundEffect>())
            {
                gameObject.AddComponent<SoundEffect>();
            }
        }
    }

    public override void Animate(bool animateIn)
    {
        AnimationClip clip = animateIn ? inClip : outClip;
        AudioClip sound = animateIn ? inSound : outSound;
        if (GetComponent<Animation>().isPlaying)
        {
            // The fade time is half the length of the clip being left; for example, a 2 second
            // outClip gives a 1 second cross-fade into inClip.
            float time = (animateIn ? outClip.length : inClip.length) / 2;
            GetComponent<Animation>().CrossFade(clip.name, time);
        }
        else
        {
            GetComponent<Animation>().Play(clip.name);
        }
        if (sound)
        {
            AudioSource.PlayOneShot(sound);
        }
    }
}
