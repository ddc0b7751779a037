/*
 * Toggles an object between two states on click. The first click plays AnimationIn with fallSound
 * and shows LinkedObject; the next plays AnimationOut with closeSound and hides it. While a clip
 * plays, Suspended blocks further clicks. PlayIdle, invoked after the clip's length, clears
 * Suspended and queues IdleAnimation.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Collider))]
public class ClickableObject : MonoBehaviour, IPointerClickHandler {
  public GameObject LinkedObject;
  public GameObject AnimationObject;
  public AnimationClip AnimationIn;
  public AnimationClip AnimationOut;
  public AnimationClip IdleAnimation;
  public AudioClip fallSound;
  public AudioClip closeSound;

  public bool Suspended { get; set; }
  private bool activated;

  // Use this for initialization
  private void Start() {
    if (Suspended) {
      return;
    }
    if (LinkedObject != null) {
      LinkedObject.SetActive(false);
    }

    // An AudioSource and a SoundEffect are added only when at least one sound is set and
    // AnimationObject has no AudioSource yet; OnClick plays sounds only when that AudioSource
    // exists.
    if ((fallSound == null && closeSound == null) || AnimationObject.GetComponent<AudioSource>() != null) {
      return;
    }

    AnimationObject.AddComponent<AudioSource>();
    AnimationObject.AddComponent<SoundEffect>();
  }

  private void PlayIdle() {
    Suspended = false;
    if (IdleAnimation != null && AnimationObject != null) {
      AnimationObject.GetComponent<Animation>().PlayQueued(IdleAnimation.name);
    }
  }

  protected virtual void OnClick() {
    if (Suspended) {
      return;
    }

    if (!activated && AnimationObject != null && AnimationIn != null) {
      AnimationObject.GetComponent<Animation>().Play(AnimationIn.name);
      if (AnimationObject.GetComponent<AudioSource>() != null) {
        AnimationObject.GetComponent<AudioSource>().PlayOneShot(fallSound);
      }
      Suspended = true;
      Invoke("PlayIdle", AnimationIn.length);
    } else if (activated && AnimationObject != null && AnimationOut != null) {
      AnimationObject.GetComponent<Animation>().PlayQueued(AnimationOut.name);
      if (AnimationObject.GetComponent<AudioSource>() != null) {
        AnimationObject.GetComponent<AudioSource>().PlayOneShot(closeSound);
      }
      Suspended = true;
      Invoke("PlayIdle", AnimationOut.length);
    }
    // The state flips even when no clip was played, so LinkedObject still toggles on objects
    // without animations.
    activated = !activated;
    if (LinkedObject != null) {
      LinkedObject.SetActive(activated);
    }
  }

  public void OnPointerClick(PointerEventData eventData) {
    OnClick();
    eventData.Use();
  }
}
