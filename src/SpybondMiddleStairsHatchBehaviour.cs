/*
 * Opens a hatch with the legacy Animation clip HatchOpen after the story state loads, and reopens
 * at Start when statuerevealed is set. Opening swaps collision: the PedestalCollision capsule
 * turns on and the MiddleGroundColliderClosed box turns off.
 */
using System.Collections;
using Lornevel;
using UnityEngine;

public class SpybondMiddleStairsHatchBehaviour : MonoBehaviour
{
	private static readonly string OpenAnim = "HatchOpen";

	private static readonly string PedestalCollision = "PedestalCollision";

	private static readonly string MiddleGroundColliderClosed = "MiddleGroundColliderClosed";

	private Animation myAnimation;

	private AnimationClip openAnimation;

	private GameObject collision;

	private GameObject groundCollision;

	public IEnumerator Start()
	{
		while (!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}
		myAnimation = GetComponent<Animation>();
		openAnimation = myAnimation.GetClip(OpenAnim);
		collision = GameObject.Find(PedestalCollision);
		groundCollision = GameObject.Find(MiddleGroundColliderClosed);
		EnableCollision(enabled: false);
		if (GameController.Story.SceneStateMan.GetCurrentSceneState().GetBool("statuerevealed"))
		{
			Open();
		}
	}

	public void Open()
	{
		StartCoroutine(PlayOpen());
		EnableCollision(enabled: true);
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

	/// <summary>
	/// The two colliders always take opposite states: closed means capsule off and ground box on,
	/// and open is the reverse. Both objects come from GameObject.Find in Start, so they must be
	/// active then.
	/// </summary>
	private void EnableCollision(bool enabled)
	{
		collision.GetComponent<CapsuleCollider>().enabled = enabled;
		groundCollision.GetComponent<BoxCollider>().enabled = !enabled;
	}
}
