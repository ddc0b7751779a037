/*
 * Animates the player's map icon. Start lifts the first child up and waits for the profile picture
 * to load into image. The child then drops back to its original local position over fallingTime,
 * and the icon's y scale follows animatedScaleCurve for animatedScaleLength seconds.
 */
using UnityEngine;
using System.Collections;
using Lornevel;

public class UGUITelepolserPlayerIcon : UGUITelepolserIcon
{
    public AnimationCurve animatedScaleCurve;

    private const float fallingTime = 1.0f;
    private const float animatedScaleLength = 1.5f;
    private const float fallHeight = 750.0f;

    private Vector3 _startPosition;

    private IEnumerator Start()
    {
        var child = transform.GetChild(0);
        _startPosition = child.transform.localPosition;
        child.transform.localPosition += Vector3.up * fallHeight;

        yield return StartCoroutine(MonoSingleton<GameController>.Instance.ProfilePicture.DoLoadIntoImage(image));
        image.preserveAspect = true;
        FallInView();
    }

    private void FallInView()
    {
        var child = transform.GetChild(0);
        iTween.MoveTo(child.gameObject, iTween.Hash(iTweenX.position, _startPosition, iTweenX.time, fallingTime, iTweenX.easeType, iTween.EaseType.easeInCubic, iTweenX.islocal, true));
        StartCoroutine(DoAnimateScale());
    }

    private IEnumerator DoAnimateScale()
    {
        // Waits out the fall tween first. The curve is sampled at normalized time from 0 to just
        // under 1, so scale is reset to one when the loop ends.
        yield return new WaitForSeconds(fallingTime);
        var time = 0f;
        var scale = Vector3.one;
        while (time < animatedScaleLength)
        {
            scale.y = animatedScaleCurve.Evaluate(time / animatedScaleLength);
            transform.localScale = scale;
            time += Time.deltaTime;
            yield return null;
        }
        transform.localScale = Vector3.one;
    }
}
