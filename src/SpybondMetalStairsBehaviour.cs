/*
 * Opens a metal staircase with the legacy Animation clip Open and enables the
 * MetalStairCaseCollision object that goes with it. Start waits for the story state, caches the
 * animation and that object, and hides the collision. It reopens at once when statuerevealed is
 * set.
 */
using System.Collections;
using Lornevel;
using UnityEngine;

public class SpybondMetalStairsBehaviour : MonoBehaviour
{
	private static readonly string OpenAnim = "Open";

	private static readonly string MetalStairCaseCollision = "MetalStairCaseCollision";

	private Animation myAnimation;

	private AnimationClip openAnimation;

	private GameObject collision;

	public AudioClip metalStairsAudio;

	public IEnumerator Start()
	{
		while (!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}
		myAnimation = GetComponent<Animation>();
		openAnimation = myAnimation.GetClip(OpenAnim);
		// GameObject.Find returns only active objects, so the collision object must be active when
		// Start runs; after that it is toggled through this reference.
		collision = GameObject.Find(MetalStairCaseCollision);
		EnableCollision(enabled: false);
		if (GameController.Story.SceneStateMan.GetCurrentSceneState().GetBool("statuerevealed"))
		{
			Open();
		}
	}

	public void Open()
	{
		// Collision comes on immediately, while the animation starts only after the yield in
		// PlayOpen.
		StartCoroutine(PlayOpen());
		EnableCollision(enabled: true);
	}

	public IEnumerator PlayOpen()
	{
		yield return new WaitForSeconds(0f);
		myAnimation.Play(OpenAnim);
		PlayAudio();
	}

	public float GetOpenAnimLength()
	{
		return openAnimation.length;
	}

	private void EnableCollision(bool enabled)
	{
		collision.SetActive(enabled);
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
			audioSource.PlayOneShot(metalStairsAudio);
		}
	}
}
