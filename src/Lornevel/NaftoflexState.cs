/*
 * Puts the player into the water car. Parameters supply the car's animator controller, a driving
 * spot, an exit spot and the animation length. Start disables the character controller and head
 * turning, swaps the controller, places the player at the driving spot, triggers the driving
 * animation a frame later and speaks a one-liner halfway through. Pop moves the player to the exit
 * spot and undoes each of those changes.
 */
using System.Collections;
using UnityEngine;

namespace Lornevel
{
	public class NaftoflexStateParameters : IPlayerControllerStateParameters
	{
		public RuntimeAnimatorController naftoflexAC;
		public Transform drivingPosition;
		public Transform exitPosition;
		public float animationLength;
	}

	public class NaftoflexState : PlayerControllerState
	{
		private static readonly string DrivingAnimatorParameter = "Driving";

		private NaftoflexStateParameters naftoflexStateParameters;

		private RuntimeAnimatorController previousController;

		public override short Id
		{
			get { return (short)PlayerController.PlayerState.InWaterCar; }
		}

		protected override void OnStateStart()
		{
			naftoflexStateParameters = Parameters as NaftoflexStateParameters;

			if (naftoflexStateParameters == null)
			{
				Debug.LogError("Naftoflex state started without NaftoflexStateParameters");

				Controller.SetPreviousState();

				return;
			}

			// Store old values to restore later
			previousController = Controller.Animator.runtimeAnimatorController;

			// Prevent player from moving while in naftoflex
			Controller.CharacterController.enabled = false;
			Controller.gameObject.GetComponent<PlayerTurnHead>().enabled = false;

			// The previous controller is already stored above, so this swap can be undone on pop.
			Controller.Animator.runtimeAnimatorController = naftoflexStateParameters.naftoflexAC;

			// Put the player close to the naftoflex
			Controller.transform.position = naftoflexStateParameters.drivingPosition.position;
			Controller.transform.rotation = naftoflexStateParameters.drivingPosition.rotation;

			Controller.StartCoroutine(DoStartAnimation());
		}

		private IEnumerator DoStartAnimation()
		{
			yield return null; // To give the animator time to change

			Controller.Animator.SetTrigger(DrivingAnimatorParameter);

			// With an animationLength of 4, the one-liner starts 2 seconds after the trigger.
			yield return new WaitForSeconds(naftoflexStateParameters.animationLength / 2f);

			PlayerOneliners.SpeakOneliner(OnelinerCatagory.Awesome, 1.5F);
		}

		/// <summary>
		/// Relies on the parameters and the previous controller stored in OnStateStart.
		/// </summary>
		public override void OnStateExitPop()
		{
			// Get outside of the naftoflex and restore the right values in the controller
			Controller.transform.position = naftoflexStateParameters.exitPosition.position;
			Controller.transform.rotation = naftoflexStateParameters.exitPosition.rotation;

			Controller.CharacterController.enabled = true;
			Controller.GetComponent<PlayerTurnHead>().enabled = true;

			Controller.Animator.runtimeAnimatorController = previousController;
		}
	}
}
