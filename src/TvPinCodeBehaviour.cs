/*
 * Drives a pin code panel's legacy Animation. One path plays the DropDown clip forward and then
 * Idle; the other plays the same clip in reverse and then stops. Start caches the clips, so it
 * must run before either call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TvPinCodeBehaviour : MonoBehaviour
{
  Animation myAnimation;
  AnimationClip dropDownAnimation;
  AnimationClip idleAnimation;

  static readonly string dropDownAnimName = "DropDown";
  static readonly string idleAnimName = "Idle";

  public void Start()
  {
    myAnimation = GetComponent<Animation>();
    dropDownAnimation = myAnimation.GetClip(dropDownAnimName);
    idleAnimation = myAnimation.GetClip(idleAnimName);
  }

  public void PlayDropDownAnim()
  {
    StartCoroutine(DropDown());
  }

  IEnumerator DropDown()
  {
    // Skips when Idle is already playing, so a panel that is already down is not dropped again.
    if (myAnimation.GetCurrentlyPlaying() == idleAnimation) yield break;
    // Speed equals the clip length, so a 2 s clip plays at speed 2 and ends in 1 s. The wait below
    // still lasts the full 2 s before Idle starts.
    myAnimation[dropDownAnimName].speed = dropDownAnimation.length;
    myAnimation.Play(dropDownAnimName);
    yield return new WaitForSeconds(dropDownAnimation.length);
    myAnimation.Play(idleAnimName);
  }

  public void PlayInvertedDropDownAnim()
  {
    StartCoroutine(InvertedDropDown());
  }

  IEnumerator InvertedDropDown()
  {
    // A negative speed combined with a start at the clip's end plays the clip backwards.
    myAnimation[dropDownAnimName].speed = -1 * dropDownAnimation.length;
    myAnimation[dropDownAnimName].time = myAnimation[dropDownAnimName].length;
    myAnimation.Play(dropDownAnimName);
    yield return new WaitForSeconds(dropDownAnimation.length);
    myAnimation.Stop();
  }

  public float GetDropDownAnimLength()
  {
    return dropDownAnimation.length;
  }
}
