/*
 * Each click cross-fades the target's Animation between anim1 and anim2 in turn, starting with
 * anim1. The target defaults to this object. Clicks do nothing unless an Animation component
 * exists and both clips are set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class AlternateAnimationOnClick : MonoBehaviour, IPointerClickHandler
{
	private bool isDefault = true;
    public float fadetime = 0.1f;
    public AnimationClip anim1;
    public AnimationClip anim2;
    public float clickDelay;
    public GameObject target;

    private GameObject animObject;
    private bool isClicked;

	void Start() 
	{
		if (target == null) {
			animObject = gameObject;
		} else {
			animObject = target;
		}
	
	}

	void OnClick()
	{			
		if (animObject.GetComponent<Animation>() == null)
		return;	
		if (anim1 != null && anim2 != null)
		{
			if (!isClicked) {
				playAnimation ();
				isClicked = true;
			} else {
				// Once isClicked is set, every click still plays the next clip and also starts a
				// timer that clears isClicked after clickDelay seconds.
				StartCoroutine ("clickDelayFn");
				playAnimation();
			}

		}
	}

    void playAnimation()
    {
		// isDefault true means anim1 is the clip played next.
		if (isDefault) {
            // change to second animation
            animObject.GetComponent<Animation>().CrossFade(anim1.name, fadetime);
            isDefault = false;
		} else {
            // change to first animation
            animObject.GetComponent<Animation>().CrossFade(anim2.name, fadetime);
            isDefault = true;
		}
    }

    IEnumerator clickDelayFn()
    {
        yield return new WaitForSeconds(clickDelay);
        isClicked = false;
    }

	public void OnPointerClick(PointerEventData eventData)
	{
		OnClick();
		eventData.Use();
	}
}
