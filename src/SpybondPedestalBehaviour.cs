/*
 * Fires the pedestal's Open animator trigger after the story state loads. This happens right away
 * at Start when statuerevealed is set, or whenever Open is called.
 */
using System.Collections;
using Lornevel;
using UnityEngine;

public class SpybondPedestalBehaviour : MonoBehaviour
{
	private static readonly string OpenTrigger = "Open";

	public AudioClip spybondStatueAudio;

	private Animator animator;

	public IEnumerator Start()
	{
		while (!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}
		animator = GetComponent<Animator>();
		if (GameController.Story.SceneStateMan.GetCurrentSceneState().GetBool("statuerevealed"))
		{
			Open();
		}
	}

	public void Open()
	{
		animator.SetTrigger(OpenTrigger);
		PlayAudio();
	}

	private void PlayAudio()
	{
		// Audio is skipped while statuerevealed is true, so reopening a revealed scene at Start
		// makes no sound. An AudioSource and a SoundEffect are added when missing.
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
			audioSource.PlayOneShot(spybondStatueAudio);
		}
	}
}
