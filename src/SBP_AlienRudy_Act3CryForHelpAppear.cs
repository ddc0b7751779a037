/*
 * Holds the actor invisible at zero scale until its position enters the player camera's viewport.
 * It then saves the appeared flag, waits for any GUI to close, restores the scale and teleports
 * the actor in. The loader reads Appeared to move on.
 */
using System.Collections.Generic;
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_AlienRudy_Act3CryForHelpAppear : StoryBehaviour
{
	private static readonly string AppearedPA3State = "appeared";

	public static bool Appeared
	{
		get
		{
			return GameController.Story.ActorMan.FindActorByObjectId(ActorId.AlienRudy).State.GetBool(AppearedPA3State);
		}
	}
	
	protected override void DoInit()
	{
		StartCoroutine(TeleportInAndOut());
	}

	private System.Collections.IEnumerator TeleportInAndOut()
	{
		transform.localScale = Vector3.zero;
		Camera cam = MonoSingleton<GameController>.Instance.PlayerCamera.GetComponent<Camera>();
		bool isInView = false;
		Rect normalizedRect = new Rect(0, 0, 1, 1);
		while (!isInView)
		{
			Vector3 p = cam.WorldToViewportPoint(transform.position);
			// The z > 0 test rejects points behind the camera, whose x and y can still fall inside
			// 0..1.
			isInView = p.z > 0 && normalizedRect.Contains(p);

			yield return null;
		}
		StateSaveRequest ssr = new StateSaveRequest();
		Actor.State.SetBool(AppearedPA3State, true);
		ssr.Add(Actor.State, false);
		ssr.Execute();
		while (MonoSingleton<UIController>.Instance.GUIIsShowing)
		{
			yield return null;
		}
		transform.localScale = Vector3.one;
		yield return Actor.TeleportIn(gameObject, this, 0f);
		Actor.ForceLoaderCheck();
	}
}
