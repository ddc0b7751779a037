/*
 * Each click plays clickAnim and clickAudio on target, or on this object when target is unset, and
 * idleAnim is queued again whenever nothing is playing. The Anim and Audio properties add any
 * missing Animation, AudioSource and SoundEffect components on first use.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickableObjectSingleState : MonoBehaviour, IPointerClickHandler {
  public AnimationClip clickAnim;
  public AnimationClip idleAnim;
  public AudioClip clickAudio;
  public GameObject target;

  private GameObject Target {
    get {
      if (target == null) {
        return gameObject;
      }
      return target;
    }
  }

  private Animation Anim {
    get {
      return Target.GetComponent<Animation>() ?? Target.AddComponent<Animation>();
    }
  }

  private AudioSource Audio {
    get {
      if (Target.GetComponent<SoundEffect>() == null) {
        Target.AddComponent<SoundEffect>();
      }

      var audio = Target.GetComponent<AudioSource>();

      if (audio == null) {
        audio = Target.AddComponent<AudioSource>();
      }

      return audio;
    }
  }

  private void Update() {
    if (idleAnim && !Anim.isPlaying) {
      Anim.PlayQueued(idleAnim.name);
    }
  }

  private void OnClick() {
    if (clickAnim) {
      // PlayNow starts the click clip immediately instead of waiting for the current clip to
      // finish.
      Anim.PlayQueued(clickAnim.name, QueueMode.PlayNow);
    }

    if (clickAudio) {
      Audio.PlayOneShot(clickAudio);
    }
  }

  public void OnPointerClick(PointerEventData eventData) {
    OnClick();
    eventData.Use();
  }
}
