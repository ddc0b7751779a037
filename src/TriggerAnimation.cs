/*
 * When the player enters, plays a named clip once on another object and plays an optional door
 * sound. It then disables its own collider so it cannot fire again, and enables a follow-up
 * trigger's collider so triggers can be chained. ForceTrigger is public, so the same sequence can
 * be run without a collision.
 */
using UnityEngine;
using Lornevel;

public class TriggerAnimation : MonoBehaviour
{
	
	public GameObject ObjectToAnimate;
	public AnimationClip TheAnimation;
	public GameObject TriggerToEnable;
	public AudioClip DoorOpenSound;
	private AudioSource doorAudio;
	
	void Start ()
	{
		// With no door sound, doorAudio stays null and ForceTrigger plays no sound.
		if(DoorOpenSound == null)
		{
			return;
		}
		// Reuses the object's AudioSource or adds one. playOnAwake is turned off so the door sound
		// plays only from ForceTrigger.
		doorAudio = ObjectToAnimate.GetComponent<AudioSource>() == null ? ObjectToAnimate.gameObject.AddComponent<AudioSource>() : ObjectToAnimate.GetComponent<AudioSource>();
		doorAudio.playOnAwake = false;
		if(ObjectToAnimate.GetComponent<SoundEffect>() == null)
		{
			ObjectToAnimate.AddComponent<SoundEffect>();
		}
	}
	
	public void ForceTrigger ()
	{
		if (TheAnimation != null && ObjectToAnimate != null) {
			ObjectToAnimate.GetComponent<Animation> ().Play (TheAnimation.name);
			if (doorAudio != null) {
				doorAudio.PlayOneShot (DoorOpenSound);
			}
			// Disabling this collider makes the trigger one-shot even if the player enters again.
			GetComponent<Collider> ().enabled = false;
			if (TriggerToEnable != null) {
				TriggerToEnable.GetComponent<Collider> ().enabled = true;
			}
		}
	}
	void  OnTriggerEnter (Collider other)
	{
		if (other.gameObject == GameController.Instance.Player)
		{
			ForceTrigger ();
		}
	}
	
}
