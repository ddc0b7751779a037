/*
 * Moves the player along a given point path with iTween for a set time, then returns to the
 * previous state. The parameters object carries the points, the duration and the easing. Without
 * it, the state logs an error and leaves at once.
 */
using System.Collections;
using UnityEngine;

namespace Lornevel
{
	public class FollowPathStateParameters : IPlayerControllerStateParameters
	{
		public Vector3[] path;
		public float time;
		public iTween.EaseType easeType;
	}

	public class FollowPathState : PlayerControllerState
	{
		private FollowPathStateParameters followPathStateParameters;
		
		public override short Id
		{
			get { return (short)PlayerController.PlayerState.FollowPath; }
		}

		protected override void OnStateStart()
		{
			followPathStateParameters = Parameters as FollowPathStateParameters;

			if (followPathStateParameters == null)
			{
				Debug.LogError("FollowPathState started without FollowPathStateParameters");
				
				Controller.SetPreviousState();
				
				return;
			}

			Controller.StartCoroutine(DoFollowPath());
		}

		public IEnumerator DoFollowPath()
		{
			iTween.MoveTo(this.Controller.gameObject, iTween.Hash(
				iTweenX.path, followPathStateParameters.path,
				iTweenX.time, followPathStateParameters.time,
				iTweenX.easeType, followPathStateParameters.easeType));
			
			// Holds Jumping true for one frame, with animator warnings off during that frame.
			Controller.StartCoroutine(TrySetJump());
			
			// The wait equals the tween duration, so the state ends when the move is due to
			// finish.
			yield return new WaitForSeconds(followPathStateParameters.time);
			
			Controller.SetPreviousState();
		}

		private IEnumerator TrySetJump()
		{
			Controller.Animator.logWarnings = false;
			Controller.Animator.SetBool("Jumping", true);
			yield return null;

			Controller.Animator.SetBool("Jumping", false);
			Controller.Animator.logWarnings = true;
		}
	}
}
