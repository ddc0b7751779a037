/*
 * Plays an elastic squash on the Y scale when the object is clicked, or when it is hovered if
 * mouseOver is set. Awake can wrap the object in a new parent so that the tween scales the parent,
 * and it can shift the pivot to the lowest renderer bound; it then records the default Y scale.
 * DoHobble stops running tweens and restores that scale, then tweens from a raised or lowered
 * scale back to the default. ResetScale clears busy when the tween ends.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using UnityEngine.EventSystems;

public class HobbleOnClick : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler
{
    private float HobbleStartHeight {
        get {
            // Example: with hobbleDistance 0.1, a default Y scale of 2 and hobbleUp false, the
            // result is 2 − 0.2 = 1.8, and the tween starts from that scale.
            var extraHeight = hobbleDistance * defaultYScale;
            var startHeight = defaultYScale + (hobbleUp ? extraHeight : -extraHeight);
            
            return startHeight;
        }
    }

    private GameObject TweenTarget
    {
        get { return makeParent ? hobbleParent : gameObject; }
    }

    public float hobbleDistance = 0.1f;
    public float hobbleTime = 0.5f;
    public bool hobbleUp;
    public bool mouseOver;
    public bool makeParent;
    public bool repositionChildPivot;

    private float defaultYScale;
    private GameObject hobbleParent;
    private bool busy;

	// Use this for initialization
	void Awake ()
	{
        if (makeParent)
        {
            hobbleParent = new GameObject(name + "Parent");
            hobbleParent.transform.parent = transform.parent;
            hobbleParent.transform.localPosition = transform.localPosition;
            transform.parent = hobbleParent.transform;

            if (repositionChildPivot)
            {
                var renderers = transform.GetComponentsInChildren<Renderer>();
                var lowestChildRendererVertex = renderers.Select(r => r.bounds.min)
                                                              .OrderBy(v => v.y).First();

                // The child moves down by the offset and the parent moves up by the same amount,
                // so the visuals stay put while the parent's origin lands on the lowest renderer
                // bound.
                var offset = lowestChildRendererVertex - transform.position;
                transform.position -= offset;
                hobbleParent.transform.position += offset;
            }
        }

	    defaultYScale = TweenTarget.transform.localScale.y;
	}

    void OnPress(bool pressed)
    {
        // A click hobbles only when hover mode is off, and it does not check busy, so a click
        // during a hobble restarts it.
        if (pressed && !mouseOver)
        {
            StartCoroutine(DoHobble());
        }
    }

    void OnHover(bool isOver)
    {
        if (mouseOver && !busy)
            StartCoroutine(DoHobble());
    }

    IEnumerator DoHobble()
    {
        //stop any tweens on object
        busy = true;
        iTween.Stop(TweenTarget);
        yield return null;

        //start from default yscale
        TweenTarget.transform.localScale = new Vector3(
            TweenTarget.transform.localScale.x,
            defaultYScale,
            TweenTarget.transform.localScale.z);
        yield return null;

        //do the tween
        iTween.ScaleFrom(
            TweenTarget,
            iTween.Hash(
                iTweenX.y, HobbleStartHeight,
                iTweenX.easeType, iTween.EaseType.easeOutElastic,
                iTweenX.time, hobbleTime,
                iTweenX.onComplete, "ResetScale",
                iTweenX.onCompleteTarget, gameObject
                )
                );
    }

    void ResetScale()
    {
        busy = false;
        TweenTarget.transform.localScale = new Vector3(
            TweenTarget.transform.localScale.x,
            defaultYScale,
            TweenTarget.transform.localScale.z);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
         OnPress(true);
         eventData.Use();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        OnHover(true);
        eventData.Use();
    }
}
