/*
 * Fires the drawing trigger on the animator, if one is set, waits drawingAnimationLength seconds,
 * then invokes the stored callback.
 */
using System;
using System.Collections;
using UnityEngine;

public class EtceteraDrawingTable : MonoBehaviour
{
    public Animator animator;
    public string drawingTriggerName;
    public float drawingAnimationLength;

    private Action _doneDrawingCallback;
    
    public void AnimateDrawing(Action callback)
    {
        // A second call before the wait ends replaces the stored callback, so both running waits
        // then invoke the newer one.
        _doneDrawingCallback = callback;
        StartCoroutine(DoAnimateDrawing());
    }

    private IEnumerator DoAnimateDrawing()
    {
        if (animator != null)
        {
            animator.SetTrigger(drawingTriggerName);
        }
        yield return new WaitForSeconds(drawingAnimationLength);
        if (_doneDrawingCallback != null)
        {
            _doneDrawingCallback();
        }
    }
}
