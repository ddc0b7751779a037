/*
 * Opens a door through an Animator trigger once the story has loaded. It opens at Start when the
 * scene-state flag statuerevealed is already set, or later when Open is called.
 */
using System.Collections;
using Lornevel;
using UnityEngine;

public class SpybondDoorBehaviour : MonoBehaviour
{
	private static readonly string OpenTrigger = "Open";

	private Animator animator;

	public AudioClip doorAudio;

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
		// Sound plays only while statuerevealed is false, so the opening replayed at Start for an
		// already revealed scene is silent.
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
			audioSource.PlayOneShot(doorAudio);
		}
	}
}
