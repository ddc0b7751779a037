/*
 * Caches the Rotating clip at Start and sets its playback speed to 1.38; Open plays it after a
 * yield.
 */
using System.Collections;
using UnityEngine;

public class SpybondPulleyBehaviour : MonoBehaviour
{
	private static readonly string OpenAnim = "Rotating";

	private Animation myAnimation;

	private AnimationClip openAnimation;

	public void Start()
	{
		myAnimation = GetComponent<Animation>();
		openAnimation = myAnimation.GetClip(OpenAnim);
		GetComponent<Animation>()[OpenAnim].speed = 1.38f;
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

	/// <summary>
	/// Returns the clip's unscaled length; at speed 1.38, a 2.76 s clip plays in about 2 s.
	/// </summary>
	public float GetOpenAnimLength()
	{
		return openAnimation.length;
	}
}
