/*
 * Opens the bridge, and the barrier if one is set, while something is inside the trigger, and
 * closes them when it leaves. Update starts PlayAnim only when the wanted state differs from the
 * last clip started. PlayAnim turns the blocker on for the motion and settles it near the end.
 * animRequest makes sure only the newest run touches the blocker. The audio source and effect are
 * created on the first change.
 */
using UnityEngine;
using System.Collections;

public class QuestieBridgeBehaviour : MonoBehaviour {

    public Animation bridgeAnim;
    public Animation barrierAnim;
    public BoxCollider blocker;

    public AudioClip openSound;
    public AudioClip closeSound;

    public GameObject audioOrigin;

    bool playerIsNear;
    string currentAnimationClip;
    int animRequest;
    static readonly float ColliderCheckOffset = 0.5f; // Check for blocker collider seconds before anim end

    static readonly string OpenAnim = "Open";
    static readonly string CloseAnim = "Close";

    AudioSource source;
    SoundEffect effect;

    [Range(0,1)]
    public float openVolume = 1.0f;
    [Range(0, 1)]
    public float closeVolume = 0.8f;

    void OnTriggerEnter()
    {
        // Any collider entering sets this; the code does not check which one.
        playerIsNear = true;
    }

    void OnTriggerExit(Collider other)
    {
        playerIsNear = false;
    }

    void Update()
    {
        // Example: at start the clip is null and nobody is near, so false equals false and nothing
        // plays until the first entry.
        if (playerIsNear == (currentAnimationClip == OpenAnim)) return;

        EnsureAudioComponents();

        string anim = playerIsNear ? OpenAnim : CloseAnim;
        
        AudioClip clip = playerIsNear ? openSound : closeSound;

        effect.SetLocalVolume(playerIsNear ? openVolume : closeVolume, source);

        StartCoroutine( PlayAnim(anim, clip));
    }

    void EnsureAudioComponents()
    {
        if(source != null)
        {
            return;
        }

        source = audioOrigin.AddComponent<AudioSource>();
        source.volume = 1.0f;
        // A spatial blend of 1 makes the sound fully 3D.
        source.spatialBlend = 1.0f;
        effect = audioOrigin.AddComponent<SoundEffect>();
        effect.AddSource(source);
    }

    IEnumerator PlayAnim(string clip, AudioClip sound)
    {
        // The blocker goes on at the start of every animation, so the path is closed while the
        // bridge moves.
        blocker.gameObject.SetActive(true);

        currentAnimationClip = clip;
        // Each run takes a new number. A run whose number is no longer the latest leaves the
        // blocker alone.
        int request = ++animRequest;
        bridgeAnim.CrossFade(currentAnimationClip);
        if (barrierAnim != null)
        {
            barrierAnim.CrossFade(currentAnimationClip);
        }

        if (sound != null)
        {
            source.PlayOneShot(sound);
        }

        // Checks 0.5s before the end. If a newer PlayAnim has started since, this one leaves the
        // blocker to that newer one.
        yield return new WaitForSeconds(bridgeAnim[currentAnimationClip].length - ColliderCheckOffset);
        if (request == animRequest)
        {
            // After opening the blocker ends off, and after closing it stays on.
            blocker.gameObject.SetActive(currentAnimationClip == CloseAnim);
        }
    }

}
