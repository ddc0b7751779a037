/*
 * Runs a jack-in-the-box. Start adds any missing audio components, tints the box a random colour,
 * attaches a random joke object to the spring bone and holds the spring clip frozen. While the box
 * is shut, entering and leaving the trigger resumes and pauses the tease clip. The first click
 * plays an opening clip, chosen at random or by boxType, along with a sound whose name matches it.
 * It then sets open, so later clicks and trigger events do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public class JokeBoxBehaviour : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
	private void Start()
	{
		if (base.GetComponent<AudioSource>() == null)
		{
			base.gameObject.AddComponent<AudioSource>();
		}
		if (base.GetComponent<SoundEffect>() == null)
		{
			base.gameObject.AddComponent<SoundEffect>();
		}
		// Skipped for an empty array, where index 0 would be out of range.
		if (this.ColorOptions.Length > 0)
		{
			this.boxMaterial.GetComponent<Renderer>().material.color = this.ColorOptions[UnityEngine.Random.Range(0, this.ColorOptions.Length)];
		}
		// Falls back to a descendant named "Spring4" when no bone is assigned in the inspector.
		if (!this.parentBone)
		{
			this.parentBone = base.gameObject.FindChildRecursively("Spring4").gameObject;
		}
		this.AttachObject();
		// Freezes the spring clip at its current time (0 at start). This also overwrites
		// teaseTime.
		this.PauseAnimation(this.spring.name);
	}

	private void AttachObject()
	{
		if (this.jokeObjects.Length > 0)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.jokeObjects[UnityEngine.Random.Range(0, this.jokeObjects.Length)], this.parentBone.transform.position, this.parentBone.transform.rotation);
			// Objects with no children and objects with children get different turns, (0,-90,0)
			// and (90,-90,0).
			if (gameObject.transform.childCount == 0)
			{
				gameObject.transform.Rotate(new Vector3(0f, -90f, 0f));
			}
			else
			{
				gameObject.transform.Rotate(new Vector3(90f, -90f, 0f));
			}
			gameObject.transform.parent = this.parentBone.transform;
			// Applied after parenting, so the object ends at 60% of the size it had when attached.
			gameObject.transform.localScale *= 0.6f;
		}
	}

	public void OnClick()
	{
		if (this.open)
		{
			return;
		}
		if (this.randomBoxType)
		{
			this.RandomOpen();
		}
		else
		{
			this.enumOpen();
		}
		// Enabled states are the clips running now, including the opening clip just started.
		IEnumerable<AnimationState> playingClips = from s in base.GetComponent<Animation>().Cast<AnimationState>()
		where s.enabled
		select s;
		// Sounds pair with clips by equal name, and the first such sound in openSounds wins. With
		// no match nothing plays.
		AudioClip audioClip = this.openSounds.FirstOrDefault((AudioClip s) => playingClips.Any((AnimationState c) => c.name == s.name));
		if (audioClip != null)
		{
			base.GetComponent<AudioSource>().PlayOneShot(audioClip);
		}
		this.open = true;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		this.OnClick();
		// Marks the event as used so other handlers can skip it.
		eventData.Use();
	}

	private void enumOpen()
	{
		// Each case restarts its clip from time 0 at normal speed, because Start or a trigger exit
		// may have left clips at speed 0.
		switch (this.boxType)
		{
		case JokeBoxBehaviour.JokeBoxType.Springer:
			base.GetComponent<Animation>()[this.spring.name].speed = 1f;
			base.GetComponent<Animation>()[this.spring.name].time = 0f;
			base.GetComponent<Animation>().Play(this.spring.name);
			break;
		case JokeBoxBehaviour.JokeBoxType.FallOver:
			base.GetComponent<Animation>()[this.fallOver.name].speed = 1f;
			base.GetComponent<Animation>()[this.fallOver.name].time = 0f;
			base.GetComponent<Animation>().Play(this.fallOver.name);
			break;
		case JokeBoxBehaviour.JokeBoxType.Jumper:
			base.GetComponent<Animation>()[this.jump.name].speed = 1f;
			base.GetComponent<Animation>()[this.jump.name].time = 0f;
			base.GetComponent<Animation>().Play(this.jump.name);
			break;
		}
	}

	private void RandomOpen()
	{
		// Range(0, 3) yields 0..2, one value for each opening animation.
		int openingIndex = UnityEngine.Random.Range(0, 3);
		// The mapping is 0 fallOver, 1 spring, 2 jump, which is not the enum order, where Springer
		// is 0.
		if (openingIndex != 0)
		{
			if (openingIndex != 1)
			{
				if (openingIndex == 2)
				{
					base.GetComponent<Animation>()[this.jump.name].speed = 1f;
					base.GetComponent<Animation>()[this.jump.name].time = 0f;
					base.GetComponent<Animation>().Play(this.jump.name);
				}
			}
			else
			{
				base.GetComponent<Animation>()[this.spring.name].speed = 1f;
				base.GetComponent<Animation>()[this.spring.name].time = 0f;
				base.GetComponent<Animation>().Play(this.spring.name);
			}
		}
		else
		{
			base.GetComponent<Animation>()[this.fallOver.name].speed = 1f;
			base.GetComponent<Animation>()[this.fallOver.name].time = 0f;
			base.GetComponent<Animation>().Play(this.fallOver.name);
		}
	}

	/// <summary>
	/// The method takes no Collider parameter, so any collider entering resumes the tease.
	/// </summary>
	private void OnTriggerEnter()
	{
		if (!this.open)
		{
			this.UnPauseAnimation(this.tease.name);
		}
	}

	private void OnTriggerExit()
	{
		if (!this.open)
		{
			this.PauseAnimation(this.tease.name);
		}
	}

	private void PauseAnimation(string anim)
	{
		// Saves the time before freezing so UnPauseAnimation resumes from there. The field is
		// shared by every clip paused through this method.
		this.teaseTime = base.GetComponent<Animation>()[anim].time;
		base.GetComponent<Animation>()[anim].speed = 0f;
		base.GetComponent<Animation>().Play(anim);
	}

	private void UnPauseAnimation(string anim)
	{
		base.GetComponent<Animation>()[anim].time = this.teaseTime;
		base.GetComponent<Animation>()[anim].speed = 1f;
		base.GetComponent<Animation>().Play(anim);
	}

	public GameObject boxMaterial;

	public JokeBoxBehaviour.JokeBoxType boxType;

	public GameObject[] jokeObjects;

	public GameObject parentBone;

	public AnimationClip tease;

	public AnimationClip spring;

	public AnimationClip fallOver;

	public AnimationClip jump;

	public AnimationClip swingLeftToRight;

	public Color[] ColorOptions;

	public AudioClip[] openSounds;

	public bool randomBoxType = true;

	private float teaseTime;

	private bool open;

	public enum JokeBoxType
	{
		Springer,
		FallOver,
		Jumper
	}
}
