/*
 * A clickable tower that plays its SesameOpen animation and passes the click on to a pin-code
 * component. Start waits for the story state, caches the clip and turns the box collider off. A
 * click destroys the highlight, disables the collider again, opens, plays sound and calls
 * EnterPinCode on the object named Sp0rn0s(Clone).
 */
using System.Collections;
using Lornevel;
using UnityEngine;

public class SpybondPinTowerBehaviour : MonoBehaviour
{
	private static readonly string OpenAnim = "SesameOpen";

	private Animation myAnimation;

	private AnimationClip openAnimation;

	public AudioClip pinTowerAudio;

	private string sp0rn0s = "Sp0rn0s(Clone)";

	public IEnumerator Start()
	{
		while (!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}
		myAnimation = GetComponent<Animation>();
		openAnimation = myAnimation.GetClip(OpenAnim);
		// With the collider off, OnMouseDown cannot fire until some caller uses
		// EnableCollision(true); a revealed scene reopens here without turning it back on.
		EnableCollision(enabled: false);
		if (GameController.Story.SceneStateMan.GetCurrentSceneState().GetBool("statuerevealed"))
		{
			Open();
		}
	}

	public void Open()
	{
		StartCoroutine(PlayOpen());
	}

	public IEnumerator PlayOpen()
	{
		yield return new WaitForSeconds(0f);
		myAnimation.Play(OpenAnim);
	}

	public float GetOpenAnimLength()
	{
		return openAnimation.length;
	}

	private void OnMouseDown()
	{
		Object.Destroy(GetComponent<ActorHighlight>());
		EnableCollision(enabled: false);
		Open();
		PlayAudio();
		// Find returns null when no active object has this name, so that object must exist when
		// the click happens.
		GameObject pinCodeObject = GameObject.Find(sp0rn0s);
		pinCodeObject.GetComponent<SBB_Speurneus_PinCode>().EnterPinCode();
	}

	public void EnableCollision(bool enabled)
	{
		GetComponent<BoxCollider>().enabled = enabled;
	}

	private void PlayAudio()
	{
		if (!GameController.Story.SceneStateMan.GetCurrentSceneState().GetBool("statuerevealed"))
		{
			AudioSource audioSource = GetComponent<AudioSource>();
			if (audioSource == null)
			{
				audioSource = base.gameObject.AddComponent<AudioSource>();
			}
			SoundEffect soundEffect = GetComponent<SoundEffect>();
			if (soundEffect == null)
			{
				base.gameObject.AddComponent<SoundEffect>();
			}
			audioSource.PlayOneShot(pinTowerAudio);
		}
	}
}
