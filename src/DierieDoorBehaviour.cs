/*
 * Plays an open animation on ObjectToAnimate when the player enters this trigger and a close
 * animation when the player leaves, each with an optional sound. The trigger callbacks set open
 * before calling ForceTrigger, and ForceTrigger plays the clip that matches that state.
 */
using UnityEngine;

public class DierieDoorBehaviour : MonoBehaviour {

    public AnimationClip OpenAnimation;
    public AnimationClip CloseAnimation;

    private bool open = false;

    public GameObject ObjectToAnimate;

    public AudioClip AnimationSound;
    private AudioSource AnimationAudio;

    /// <summary>
    /// Without AnimationSound no audio source is set up; ForceTrigger checks AnimationSound before
    /// it plays anything.
    /// </summary>
    void Start () {
        if (AnimationSound == null) {
            return;
        }

        // Reuses an AudioSource already on ObjectToAnimate, or adds one.
        AnimationAudio = ObjectToAnimate.GetComponent<AudioSource>() == null ? ObjectToAnimate.gameObject.AddComponent<AudioSource>() : ObjectToAnimate.GetComponent<AudioSource>();
        AnimationAudio.playOnAwake = false;

        if (ObjectToAnimate.GetComponent<SoundEffect>() == null) {
            ObjectToAnimate.AddComponent<SoundEffect>();
        }

    }

    /// <summary>
    /// Public, so callers can replay the animation for the current state; requires an Animation
    /// component on ObjectToAnimate.
    /// </summary>
    public void ForceTrigger() {
        if (OpenAnimation != null && ObjectToAnimate != null && open) {
            ObjectToAnimate.GetComponent<Animation>().Play(OpenAnimation.name);
            if (AnimationSound != null) {
                AnimationAudio.PlayOneShot(AnimationSound);
            }
        } else if (CloseAnimation != null && ObjectToAnimate != null && !open) {
            ObjectToAnimate.GetComponent<Animation>().Play(CloseAnimation.name);
            if (AnimationSound != null) {
                AnimationAudio.PlayOneShot(AnimationSound);
            }
        }
    }

    void OnTriggerEnter(Collider other) {
        if (other.gameObject == Lornevel.MonoSingleton<GameController>.Instance.Player) {
            open = true;
            ForceTrigger();
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.gameObject == Lornevel.MonoSingleton<GameController>.Instance.Player) {
            open = false;
            ForceTrigger();
        }
    }
}
