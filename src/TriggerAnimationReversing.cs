/*
 * On player exit, the player's z is compared with the z of the trigger bounds center. Leaving on
 * the greater-z side plays the clip at speed 1 with a sound; leaving on the lesser-z side plays it
 * at speed -1. The forward flag blocks the same direction twice in a row, so the object toggles
 * between two states.
 */
using UnityEngine;
using Lornevel;

//reverses the animation playback speed when the player leaves
//opposite to normal behaviour (left side is forewards)
public class TriggerAnimationReversing : MonoBehaviour
{

	public GameObject ObjectToAnimate;
	public AnimationClip TheAnimation;
	public AudioClip forewardSound;
	public bool randomizePitch = true;
	/// <summary>
	/// Starts false, so the first effective exit must be on the greater-z side.
	/// </summary>
	private bool forward;

	void  OnTriggerExit (Collider other)
	{
		if (other.gameObject != GameController.Instance.Player)
		{
			return;
		}

		if (!TheAnimation  || !ObjectToAnimate)
		{
			return;
		}

		if (GameController.Instance.Player.transform.position.z > GetComponent<Collider>().bounds.center.z && !forward)
		{
			PlayAudio(forewardSound);
			ObjectToAnimate.GetComponent<Animation>().CrossFade(TheAnimation.name);
			ObjectToAnimate.GetComponent<Animation>()[TheAnimation.name].speed = 1;
			forward = true;
		}
		else if (GameController.Instance.Player.transform.position.z < GetComponent<Collider>().bounds.center.z && forward)
		{
			ObjectToAnimate.GetComponent<Animation>().CrossFade(TheAnimation.name);
			// When the state time is 0, it is moved to the clip length so speed -1 runs from the
			// end back to the start instead of from 0.
			if (ObjectToAnimate.GetComponent<Animation>()[TheAnimation.name].time == 0)
				ObjectToAnimate.GetComponent<Animation>()[TheAnimation.name].time = 
					ObjectToAnimate.GetComponent<Animation>()[TheAnimation.name].length;
			ObjectToAnimate.GetComponent<Animation>()[TheAnimation.name].speed = -1;
			forward = false;
		}
	}

	private void PlayAudio(AudioClip clip)
	{
		if(!clip)
		{
			return;
		}

		// The first sound adds an AudioSource together with a SoundEffect when the object has no
		// source.
		if(!ObjectToAnimate.GetComponent<AudioSource>())
		{
			ObjectToAnimate.AddComponent<AudioSource>();
			ObjectToAnimate.AddComponent<SoundEffect>();
		}
		if(randomizePitch)
		{
			// Value times 0.2 plus 0.8 gives a pitch from 0.8 to 1.0.
			ObjectToAnimate.GetComponent<AudioSource>().pitch = Random.value * 0.2f + 0.8f;
		}
		ObjectToAnimate.GetComponent<AudioSource>().PlayOneShot(forewardSound);
	}

}
