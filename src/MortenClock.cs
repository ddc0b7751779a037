/*
 * A clock that swings open around openPivot when canOpen is set, and otherwise plays one of four
 * randomly chosen hand animations when clicked. Awake stores the hands' starting rotations. Each
 * animation ends by snapping both hands back to them, so the elastic overshoot and float rounding
 * of many small tweens do not build up. _animating blocks clicks while an animation runs. Open
 * sets it and never clears it, so once the clock is open it ignores further clicks.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using System.Collections;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class MortenClock : MonoBehaviour, IPointerClickHandler {
    private static readonly float OpenTime = 1.2f;
    private static readonly float OpenAngle = 110f;

    /// <summary>
    /// The small hand moves one twelfth as far as the big hand, as on a real clock face.
    /// </summary>
    private static readonly int HoursOnTheClock = 12; 
    private static readonly float DegreesInACircle = 360f;

    private static readonly float AnimationOneTickTime = 0.05f;
    private static readonly float AnimationOneReturnTickTime = 0.15f;
    private static readonly int AnimationOneAmountOfTicks = 60;

    private static readonly float AnimationTwoTickTime = 0.05f;
    private static readonly int AnimationTwoAmountOfTicks = 60;

    private static readonly float AnimationThreeDuration = 6f;
    private static readonly float AnimationThreeCorrection = 2f;

    private static readonly float AnimationFourTickTime = 0.05f;
    private static readonly float AnimationFourReturnTickTime = 0.5f;
    private static readonly int AnimationFourAmountOfTicks = 60;
    private static readonly float AnimationFourRotationAngle = 350f;

    public bool canOpen;
    public GameObject openPivot;
    public GameObject bigHand;
    public GameObject smallHand;

    private Quaternion _startRotationBigHand;
    private Quaternion _startRotationSmallHand;
    private bool _animating;

    /// <summary>
    /// The rotations are captured before any tween has touched the hands, since every reset returns
    /// to them.
    /// </summary>
    private void Awake() {
        _startRotationBigHand = bigHand.transform.localRotation;
        _startRotationSmallHand = smallHand.transform.localRotation;
    }

    public void OnPointerClick(PointerEventData eventData) {
        if (_animating) return;

        if (canOpen) {
            Open();
            return;
        }

        // The integer Random.Range excludes its maximum, so 0 to 3 are each equally likely.
        int rnd = Random.Range(0, 4);
        switch (rnd) {
            case 0:
                StartCoroutine(DoClockAnimationOne());
                break;
            case 1:
                StartCoroutine(DoClockAnimationTwo());
                break;
            case 2:
                StartCoroutine(DoClockAnimationThree());
                break;
            case 3:
                StartCoroutine(DoClockAnimationFour());
                break;
            default:
                break;
        }
    }

    private void Open() {
        _animating = true;

        // RotateAdd turns the pivot 110 degrees further from wherever it is, rather than to an
        // absolute angle.
        iTween.RotateAdd(openPivot, iTween.Hash(iTweenX.y, OpenAngle, iTweenX.time, OpenTime, iTweenX.easeType, iTween.EaseType.easeInOutQuint));
    }

    private IEnumerator DoClockAnimationOne() {
        _animating = true;

        // Animation one has 60 ticks of 360/60 = 6 degrees on the big hand, one full turn. The
        // small hand gets 360/720 = 0.5 degrees per tick, 30 degrees in total, which is one hour.
        // Each tick waits its 0.05 s plus one frame, so the loop lasts at least 3 s.
        for (int i = 0; i < AnimationOneAmountOfTicks; i++) {
            iTween.RotateAdd(bigHand, iTween.Hash(iTweenX.z, DegreesInACircle / AnimationOneAmountOfTicks, iTweenX.time, AnimationOneTickTime, iTweenX.easeType, iTween.EaseType.easeInOutElastic));
            iTween.RotateAdd(smallHand, iTween.Hash(iTweenX.z, DegreesInACircle / (HoursOnTheClock * AnimationOneAmountOfTicks), iTweenX.time, AnimationOneTickTime, iTweenX.easeType, iTween.EaseType.easeInOutElastic));

            yield return new WaitForSeconds(AnimationOneTickTime);
            // The extra frame after each wait gives the tick's tween time to finish before the
            // next RotateAdd starts.
            yield return null;
        }

        // The small hand then snaps 30 degrees back in 0.15 s, undoing the hour it just gained.
        iTween.RotateAdd(smallHand, iTween.Hash(iTweenX.z, -DegreesInACircle / HoursOnTheClock, iTweenX.time, AnimationOneReturnTickTime, iTweenX.easeType, iTween.EaseType.easeInOutElastic));

        yield return new WaitForSeconds(AnimationOneReturnTickTime);
        yield return null;

        ResetRotationHands();

        _animating = false;
    }

    private IEnumerator DoClockAnimationTwo() {
        _animating = true;

        // Animation two turns both hands a full circle in 6 degree ticks, the big hand forward and
        // the small hand backward.
        for (int i = 0; i < AnimationTwoAmountOfTicks; i++) {
            iTween.RotateAdd(bigHand, iTween.Hash(iTweenX.z, DegreesInACircle / AnimationTwoAmountOfTicks, iTweenX.time, AnimationTwoTickTime, iTweenX.easeType, iTween.EaseType.easeInOutElastic));
            iTween.RotateAdd(smallHand, iTween.Hash(iTweenX.z, -DegreesInACircle / AnimationTwoAmountOfTicks, iTweenX.time, AnimationTwoTickTime, iTweenX.easeType, iTween.EaseType.easeInOutElastic));

            yield return new WaitForSeconds(AnimationTwoTickTime);
            yield return null;
        }

        ResetRotationHands();

        _animating = false;
    }

    private IEnumerator DoClockAnimationThree() {
        _animating = true;

        // Animation three adds 12 × 360 + 2 = 4322 degrees to the big hand and 360 to the small
        // hand in one 6 s expo-eased tween, winding through twelve hours.
        iTween.RotateAdd(bigHand, iTween.Hash(iTweenX.z, HoursOnTheClock * DegreesInACircle + AnimationThreeCorrection, iTweenX.time, AnimationThreeDuration, iTweenX.easeType, iTween.EaseType.easeInOutExpo));
        iTween.RotateAdd(smallHand, iTween.Hash(iTweenX.z, DegreesInACircle, iTweenX.time, AnimationThreeDuration, iTweenX.easeType, iTween.EaseType.easeInOutExpo));

        // The wait covers the full tween plus a frame before the hands are reset.
        yield return new WaitForSeconds(AnimationThreeDuration);
        yield return null;

        ResetRotationHands();

        _animating = false;
    }

    private IEnumerator DoClockAnimationFour() {
        _animating = true;

        // Animation four has 60 ticks of 350/60 ≈ 5.83 degrees on the big hand and 350/720 ≈ 0.49
        // degrees on the small hand, about 350 and 29.2 degrees in total.
        for (int i = 0; i < AnimationFourAmountOfTicks; i++) {
            iTween.RotateAdd(bigHand, iTween.Hash(iTweenX.z, AnimationFourRotationAngle / AnimationFourAmountOfTicks, iTweenX.time, AnimationFourTickTime, iTweenX.easeType, iTween.EaseType.easeInOutElastic));
            iTween.RotateAdd(smallHand, iTween.Hash(iTweenX.z, AnimationFourRotationAngle / (HoursOnTheClock * AnimationFourAmountOfTicks), iTweenX.time, AnimationFourTickTime, iTweenX.easeType, iTween.EaseType.easeInOutElastic));

            yield return new WaitForSeconds(AnimationFourTickTime);
            yield return null;
        }

        // Both hands are then turned back by those same totals in 0.5 s with cubic easing, before
        // the final reset snaps them exactly.
        iTween.RotateAdd(bigHand, iTween.Hash(iTweenX.z, -AnimationFourRotationAngle, iTweenX.time, AnimationFourReturnTickTime, iTweenX.easeType, iTween.EaseType.easeInOutCubic));
        iTween.RotateAdd(smallHand, iTween.Hash(iTweenX.z, -AnimationFourRotationAngle / HoursOnTheClock, iTweenX.time, AnimationFourReturnTickTime, iTweenX.easeType, iTween.EaseType.easeInOutCubic));

        yield return new WaitForSeconds(AnimationFourReturnTickTime);
        yield return null;

        ResetRotationHands();

        _animating = false;
    }

    /// <summary>
    /// Restores the rotations captured in Awake, discarding whatever angle the tweens ended on.
    /// </summary>
    private void ResetRotationHands() {
        bigHand.transform.localRotation = _startRotationBigHand;
        smallHand.transform.localRotation = _startRotationSmallHand;
    }
}
