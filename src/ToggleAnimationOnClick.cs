using UnityEngine;
using UnityEngine.EventSystems;

public class ToggleAnimationOnClick : MonoBehaviour, IPointerClickHandler
{
	public GameObject target;

	//whoses animation will play
	private GameObject animObject;

	/// knows if the animation is playing or paused
	//if we are the playing animation
	private bool isPlaying = true;
	//time we paused at
	private float pauseTime;

	// Use this for initialization
	void Start()
	{
		//set animation object to target if there is one
		if (target == null)
		{
			animObject = gameObject;
		}
		else animObject = target;

		//play animation object if we have an animation component
		if (animObject.GetComponent<Animation>() != null)
		{
			// Start from the component's real state, so if it is not already playing the first
			// click resumes playback instead of pausing.
			isPlaying = animObject.GetComponent<Animation>().isPlaying;
		}
		else enabled = false;
	}

	void OnClick()
	{
		if (animObject.GetComponent<Animation>() == null) return;

		if (isPlaying) //if we should stop it
		{
			PauseAnimation(animObject.GetComponent<Animation>().clip.name);
			isPlaying = false;
		}
		else //if we need to startup
		{
			UnPauseAnimation(animObject.GetComponent<Animation>().clip.name);
			isPlaying = true;
		}
	}

	void PauseAnimation(string anim)
	{
		//safety that given animation exists
		if (animObject.GetComponent<Animation>()[anim] == null) return;

		pauseTime = animObject.GetComponent<Animation>()[anim].time;
		// Speed zero with Play keeps the state active but frozen on its current frame, rather than
		// stopping and resetting it.
		animObject.GetComponent<Animation>()[anim].speed = 0; //stop it
		animObject.GetComponent<Animation>().Play(anim);
	}

	void UnPauseAnimation(string anim)
	{
		//safety that given animation exists
		if (animObject.GetComponent<Animation>()[anim] == null) return;

		// Resume from the time stored at the last pause.
		animObject.GetComponent<Animation>()[anim].time = pauseTime;
		animObject.GetComponent<Animation>()[anim].speed = 1;
		animObject.GetComponent<Animation>().Play(anim);
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		//play/pause animation when clicked
		OnClick();
		// Mark the click as handled.
		eventData.Use();
	}
}
