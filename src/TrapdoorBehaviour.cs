/*
 * A trigger trapdoor that reacts only to the player and runs one of three effects chosen by
 * trapType: a spring that launches the player, a maze door that sends the player toward a named
 * exit spawn, or a butterfly trap. Each effect reports a button action, plays a clip by name on
 * the required Animation component and plays a sound through the AudioSource cached in Awake. The
 * butterfly trap spans enter and exit. Entering starts looping audio, particles and a coroutine
 * that waits while emission stays enabled. Exiting turns emission off, which ends that wait and
 * lets the coroutine cross-fade to the close clip.
 */
using UnityEngine;
using System.Linq;
using System.Collections;
using Lornevel;

[RequireComponent(typeof (Animation))]
[RequireComponent(typeof (AudioSource))]
[RequireComponent(typeof (SoundEffect))]
public class TrapdoorBehaviour : MonoBehaviour
{
	public enum TrapdoorType
	{
		Spring,
		Maze,
		Butterfly
	}

	public TrapdoorType trapType;

	public GameObject butterflyBlocker;
	public ParticleSystem butterflyParticles;
	public Transform mazeExitSpawn;
	public AudioClip springSound;

	public AudioClip mazeOpenSound;

	public AudioClip butterflyCloseSound;
	public AudioClip butterflyOpenSound;
	public AudioClip butterflyloop;

	public AnimationClip tease;
	public AnimationClip spring;
	public AnimationClip openDownWard;
	public AnimationClip openUpward;
	public AnimationClip close;

	private AudioSource _audioSource;

	void Awake ()
	{
		_audioSource = GetComponent<AudioSource>();
		// Once makes each clip play a single time and stop instead of looping, so an open or
		// spring pose is not repeated.
		GetComponent<Animation>().wrapMode = WrapMode.Once;
		if (trapType == TrapdoorType.Butterfly)
		{
			butterflyBlocker.SetActive(true);
			// For the butterfly type the trigger is widened to 3 by 3.5 on x and z, its height is
			// kept and its center moves 0.3 back on z. The as cast gives null if the collider is
			// not a BoxCollider.
			var box = GetComponent<Collider>() as BoxCollider;
			box.size = new Vector3 (3f, box.size.y, 3.5f);
			box.center = new Vector3 (0f, 0f, -0.3f);
		}
	}

	public void OnTriggerEnter (Collider c)
	{
		if (c.gameObject != GameController.Instance.Player)
			return;
		switch (trapType) 
		{
			case TrapdoorType.Spring:
				ActivateSpring ();
				break;
			case TrapdoorType.Maze:
				ActivateMaze ();
				break;
			case TrapdoorType.Butterfly:
				SpawnButterflies ();
				break;
		}
	}

	public void OnTriggerExit (Collider c)
	{
		if (c.gameObject != GameController.Instance.Player || trapType != TrapdoorType.Butterfly)
			return;

		var emission = butterflyParticles.emission;
		emission.enabled = false;
		_audioSource.Stop();
		_audioSource.PlayOneShot(butterflyCloseSound);
	}

	private void ActivateMaze ()
	{
		Actions.PressedButtonAction("Trap2");
		GetComponent<Animation>().Play(openDownWard.name);
		_audioSource.PlayOneShot(mazeOpenSound);

		// Without an exit spawn, TrapdoorMaze receives an empty name.
		string exitSpawnName = mazeExitSpawn == null ?
			string.Empty : 
			mazeExitSpawn.name;
		GameController.Instance.PlayerController.TrapdoorMaze(exitSpawnName);
	}

	private void ActivateSpring ()
	{
		Actions.PressedButtonAction("Trap1");
		Animation anim = GetComponent<Animation>();
		anim.Play(spring.name);
		_audioSource.PlayOneShot(springSound);
		// With an iTweenPathX on this object the player follows its nodes over 0.75 seconds with
		// easeOutSine; without one the player is only pushed up with a value of 2.
		var pathComp = gameObject.GetComponent<iTweenPathX>();
		if (pathComp == null)
		{
			GameController.Instance.PlayerController.PushUp(2.0f);
		}
		else
		{			
			GameController.Instance.PlayerController.FollowPath(pathComp.nodes.ToArray(),
				0.75f, iTween.EaseType.easeOutSine);
		}
	}

	public void SpawnButterflies()
	{
		Actions.PressedButtonAction("Trap3");
		StartCoroutine(DoSpawnButterflies());
	}

	private IEnumerator DoSpawnButterflies()
	{
		// The loop clip is assigned and started. The open sound is a one-shot on the same source,
		// so it plays over the loop.
		_audioSource.clip = butterflyloop;
		_audioSource.Play();
		_audioSource.loop = true;
		_audioSource.PlayOneShot(butterflyOpenSound);
		butterflyParticles.Play();
		var main = butterflyParticles.main;
		// Each spawn gives the particles a new random start color from three random channels.
		main.startColor = new Color(Random.value, Random.value, Random.value);
		var em = butterflyParticles.emission;
		em.enabled = true;
		this.GetComponent<Animation>().CrossFade(openUpward.name, 0.1f);
		// Polls once per frame until OnTriggerExit disables emission. Each entry starts its own
		// coroutine.
		while (butterflyParticles.emission.enabled)
			yield return null;

		this.GetComponent<Animation>().CrossFade(close.name, 0.15f);
	}
}
