/*
 * Shrinks the player for a miniscope sequence. On start it equips the miniscope, hides the HUD,
 * spawns the minimize vortex when parameters are given, and tweens the player to a quarter of its
 * size over one second. On pop it spawns the maximize vortex, sets the scale back to one, unequips
 * the miniscope and shows the HUD.
 */
using UnityEngine;

namespace Lornevel
{
	public class InSceneMiniscopeStateParameters : IPlayerControllerStateParameters
	{
		public GameObject minimizeVortex;
		public GameObject maximizeVortex;
	}

	public class InSceneMiniscopeState : PlayerControllerState
	{
		private static readonly Vector3 PlayerNormalScale = Vector3.one;
		private static readonly float PlayerMiniScale = 0.25f;
		private static readonly float ScalingPlayerTime = 1f;

		private InSceneMiniscopeStateParameters inSceneMiniscopeStateParameters;

		public override short Id
		{
			get { return (short)PlayerController.PlayerState.InSceneMiniScope; }
		}

		protected override void OnStateStart()
		{
			inSceneMiniscopeStateParameters = Parameters as InSceneMiniscopeStateParameters;

			Controller.Equip(Story.ActorId.MiniScope);

			MonoSingleton<UIController>.Instance.HideHUD();

			// Parameters are optional; without them the scaling still runs, just with no vortex
			// effects.
			if (inSceneMiniscopeStateParameters != null)
					Instantiate(inSceneMiniscopeStateParameters.minimizeVortex, Controller.transform.position, Quaternion.identity);

			iTween.ScaleTo(MonoSingleton<GameController>.Instance.Player,
			iTween.Hash(
			iTweenX.x, PlayerMiniScale, iTweenX.y, PlayerMiniScale, iTweenX.z, PlayerMiniScale,
			iTweenX.easeType, iTween.EaseType.easeInBack, iTweenX.time, ScalingPlayerTime));
		}

		public override void OnStateExitPop()
		{
			if (inSceneMiniscopeStateParameters != null)
				Instantiate(inSceneMiniscopeStateParameters.maximizeVortex, Controller.transform.position, Quaternion.identity);

			// Set directly rather than tweened, so the player is full size at once.
			Controller.transform.localScale = PlayerNormalScale;

			Controller.Unequip(Story.ActorId.MiniScope);

			MonoSingleton<UIController>.Instance.ShowHUD();
		}
	}
}
