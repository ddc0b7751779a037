/*
 * Drives an object's idle animations. Both clip lists are shuffled on start, and a coroutine
 * cross-fades to the next clip each time the current clip's length has elapsed. It draws from
 * ActivatedAnims while activated and from anims otherwise. Activate and DeActivate play a
 * transition clip, show or hide toEnable, and switch which list is used. A click while not
 * activated plays InteractionAnim. Every clip start pushes nextAnimTime forward, which is how the
 * coroutine waits for the current clip to end.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Animation))]
public class CircusTVAnimationBehaviour : MonoBehaviour, IPointerClickHandler {
	public GameObject toEnable;
	public AnimationClip[] anims;
	public AnimationClip[] ActivatedAnims;
	public AnimationClip InteractionAnim;
	public AnimationClip ActivationAnim;
	public AnimationClip DeActivationAnim;
	private bool Activated = false;
	private float nextAnimTime;
	/// <summary>
	/// index is shared by both lists. NextAnim wraps it to 0 once it reaches the current list's
	/// length, so switching to a shorter list cannot overrun it.
	/// </summary>
	private int index = 0;

	// Use this for initialization
	private void Start () {
		
		anims = anims.OrderBy(a => {
			return Random.value;
		}).ToArray();
		ActivatedAnims = ActivatedAnims.OrderBy(a => {
			return Random.value;
		}).ToArray();

		GetComponent<Animation>().Play(anims[index].name);
		nextAnimTime = Time.time + anims[index].length;
		index++;
		toEnable.SetActive(false);
		StartCoroutine(ShuffleAnims());
	}

	private IEnumerator ShuffleAnims() {
		while (enabled) {
			while (Time.time < nextAnimTime) {
				yield return null;
			}

			NextAnim(Activated ? ActivatedAnims : anims);
		}
	}

	private void NextAnim(AnimationClip[] anims) {
		index++;
		if (index >= anims.Length) {
			index = 0;
			anims = anims.OrderBy(a => {
				return Random.value;
			}).ToArray();
		}

		GetComponent<Animation>().CrossFade(anims[index].name, 0.5f);
		nextAnimTime = Time.time + anims[index].length;
	}

	private void OnClick() {
		if (!Activated) {
			GetComponent<Animation>().CrossFade(InteractionAnim.name, 0.5f);
			nextAnimTime = Time.time + InteractionAnim.length;
		}
	}

	public void DeActivate() {
		GetComponent<Animation>().CrossFade(DeActivationAnim.name, 0.5f);
		nextAnimTime = Time.time + DeActivationAnim.length;
		Activated = false;
		toEnable.SetActive(false);
	}

	public void Activate() {
		GetComponent<Animation>().CrossFade(ActivationAnim.name, 0.5f);
		nextAnimTime = Time.time + ActivationAnim.length;
		Activated = true;
		toEnable.SetActive(true);
	}

	public void OnPointerClick(PointerEventData eventData) {
		OnClick();
		eventData.Use();
	}
}
