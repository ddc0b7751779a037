/*
 * Reacts to pointer clicks by playing animations on this object or on target, with optional sounds
 * and particles. Start picks the animated object, disables the script when it has no Animation
 * component, and sets up audio sources. OnClick chooses one of three modes: play once only,
 * alternate between anim1 and anim2, or play on every click. The last mode can also toggle pause
 * and resume. Sounds and particles start from coroutines after audioDelay and particleDelay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class AnimationOnClick : MonoBehaviour, IPointerClickHandler
{
    private GameObject animObject; //object with the animation
    public AnimationClip anim1;
    public AnimationClip anim2;
    public GameObject target; //target to animation, if none is set, object that has script will be used
    public bool switchAnims;
    public bool playSingleAnimOnce = true;

    public bool togglePlaying;

    public float fadetime = 0.1f;

    private bool isDefault = true;

    public AudioClip sound1;
    public AudioClip sound2; //different sound to be played when switching the animation
    public AudioClip loopingSound;

    public float audioDelay;

    public ParticleSystem particles;
    public float particleDelay;

    private bool hasPlayedOnce;

    /// <summary>
    /// Toggle state for togglePlaying, seeded in Start from whether the animation is already
    /// playing.
    /// </summary>
    private bool isPlaying = true;
    /// <summary>
    /// Clip time saved by PauseAnimation and restored by UnPauseAnimation.
    /// </summary>
    private float pauseTime;

    void Start()
    {
        if (target == null)
        {
            animObject = gameObject;
        }
        else
        {
            animObject = target;
        }

        if (animObject.GetComponent<Animation>() != null)
        {
            isPlaying = animObject.GetComponent<Animation>().isPlaying;
        }
        else
        {
            enabled = false;
            Debug.Log(gameObject.name + "has been disabled, you need an animation component");
        }

        // When sound1 is set and no AudioSource exists, one is added and loopingSound is not
        // started; otherwise an assigned loopingSound gets a new looping source.
        if (sound1 != null && animObject.GetComponent<AudioSource>() == null)
        {
            animObject.AddComponent<AudioSource>();
        }
        else if (loopingSound != null)
        {
            AudioSource source = animObject.AddComponent<AudioSource>();
            source.clip = loopingSound;
            source.loop = true;
            source.Play();
        }

    }

    void OnClick()
    {
        // Nothing happens without an Animation component on the animated object.
        if (animObject.GetComponent<Animation>() == null)
        {
            return;
        }

        // In this mode the default clip plays on the first click, and later clicks do nothing.
        if (playSingleAnimOnce)
        {
            if (!hasPlayedOnce)
            {
                animObject.GetComponent<Animation>().Play();
                StartCoroutine("playSoundDelayed");
                hasPlayedOnce = true;


                if (particles != null && !particles.isPlaying)
                {
                    StartCoroutine("playParticlesDelayed");
                }
            }
        }
        else if (switchAnims && anim1 != null && anim2 != null)
        {

            // isDefault alternates, so clicks play anim1, anim2, anim1 and so on.
            if (isDefault)
            {
                animObject.GetComponent<Animation>().CrossFade(anim1.name, fadetime);

                if (sound1 != null)
                {
                    animObject.GetComponent<AudioSource>().PlayOneShot(sound1);
                }

                isDefault = false;
            }
            else
            {
                animObject.GetComponent<Animation>().CrossFade(anim2.name, fadetime);

                if (sound2 != null)
                {
                    animObject.GetComponent<AudioSource>().PlayOneShot(sound2);
                }

                isDefault = true;
            }

            if (particles != null && !particles.isPlaying)
            {
                StartCoroutine("playParticlesDelayed");
            }

        }
        else
        {
            // The delayed sound starts only when the animation was idle, so repeated clicks during
            // playback add no sound.
            if (!animObject.GetComponent<Animation>().isPlaying)
            {
                StartCoroutine("playSoundDelayed");
            }
            animObject.GetComponent<Animation>().Play();

            if (particles != null && !particles.isPlaying)
            {
                StartCoroutine("playParticlesDelayed");
            }
        }

        //turn animation on or off
        if (togglePlaying && !playSingleAnimOnce && !switchAnims)
        {
            if (isPlaying)
            {
                PauseAnimation(animObject.GetComponent<Animation>().clip.name);
                if (particles != null)
                {
                    particles.Pause();
                }
                isPlaying = false;
            }
            else
            {
                UnPauseAnimation(animObject.GetComponent<Animation>().clip.name);
                if (particles != null)
                {
                    particles.Play();
                }
                isPlaying = true;
            }

        }
    }

    void PauseAnimation(string anim)
    {
        if (animObject.GetComponent<Animation>()[anim] == null)
        {
            return;
        }

        // Speed 0 holds the clip at its current time, and the saved time lets UnPauseAnimation
        // continue from the same point.
        pauseTime = animObject.GetComponent<Animation>()[anim].time;
        animObject.GetComponent<Animation>()[anim].speed = 0;
        animObject.GetComponent<Animation>().Play(anim);
    }

    void UnPauseAnimation(string anim)
    {
        if (animObject.GetComponent<Animation>()[anim] == null)
        {
            return;
        }

        animObject.GetComponent<Animation>()[anim].time = pauseTime;
        animObject.GetComponent<Animation>()[anim].speed = 1;
        animObject.GetComponent<Animation>().Play(anim);
    }

    IEnumerator playSoundDelayed()
    {
        yield return new WaitForSeconds(audioDelay);
        // Only sound1 plays here; sound2 plays directly in the alternating mode.
        AudioSource source = animObject.GetComponent<AudioSource>();
        if (sound1 != null && source != null)
        {
            source.PlayOneShot(sound1);
        }
    }


    IEnumerator playParticlesDelayed()
    {
        yield return new WaitForSeconds(particleDelay);
        particles.Play();
    }


    #region IPointerClickHandler implementation
    
    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        // The event is marked as used after the click is handled.
        eventData.Use();
    }
    
    #endregion

}
