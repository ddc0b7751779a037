/*
 * Drives the player underwater. It runs the inherited movement while a coroutine waits for the
 * default animator, loads the dive controller and bubble prefab from the animation bundle, and
 * attaches the bubble emitters to the feet and head. The update plays the foot bubbles when
 * movement starts and stops them when it ends. A looping coroutine triggers breaths and an audio
 * loop plays until the state is popped. Popping restores the earlier controller and destroys the
 * effects.
 */
using System.Collections;
using UnityEngine;

namespace Lornevel
{
	public class DivingState : DefaultPlayerState
	{
		/// <summary>
		/// Shared by every instance, but _particlePrefab is per instance, so a new DivingState
		/// instance loads both assets from the bundle again.
		/// </summary>
		static RuntimeAnimatorController _diveAnimatorController;
		static DivingParticleContainer _particleInstance;

		private GameObject _particlePrefab;

		private RuntimeAnimatorController _previousController;

		private IEnumerator _breathLoopMethod;

		private IEnumerator _loadMethod;

		public override short Id
		{
			get { return (short)PlayerController.PlayerState.Diving; }
		}

		protected override void OnStateStart()
		{
			// Read before base.OnStateStart can replace the controller with the default one.
			_previousController = Controller.Animator.runtimeAnimatorController;
			base.OnStateStart();

			_loadMethod = LoadAndSetResources();
			Controller.StartCoroutine(_loadMethod);

			UpdateClothes();
		}

		private void UpdateClothes()
		{
			MonoSingleton<GameController>.Instance.PlayerCreator.ApplyPart(GetDivingClothId());
		}

		private string GetDivingClothId()
		{
			// Gear id is chosen from the profile's avatar gender.
			return MonoSingleton<Networking.ProfileMan>.Instance.Profile.HasMaleAvatar ? "boy_divinggear" : "girl_divinggear";
		}

		public override void OnStateExitPop()
		{
			if (_loadMethod != null)
			{
				Controller.StopCoroutine(_loadMethod);
			}

			Controller.Animator.runtimeAnimatorController = _previousController;

			RemoveParticlesAndAudio();
		}

		public override void OnStateUpdate()
		{
			bool wasMoving = isMoving;

			base.OnStateUpdate();

			// Null until the load coroutine has instantiated the effects, so foot bubbles react to
			// movement only after that.
			if (_particleInstance != null)
			{
				// wasMoving is read before the base update recomputes isMoving, so this reacts
				// only to transitions: play when movement begins, stop when it ends.
				if (!wasMoving && isMoving)
				{
					_particleInstance.rightFoot.Play(true);
					_particleInstance.leftFoot.Play(true);
				}
				else if (wasMoving && !isMoving)
				{
					_particleInstance.rightFoot.Stop(true);
					_particleInstance.leftFoot.Stop(true);
				}
			}
		}

		private IEnumerator LoadAndSetResources()
		{
			// Waits for the base class's default controller; otherwise its load coroutine could
			// assign the default controller over the dive controller set below.
			while (IsLoadingDefaultAnimator)
			{
				yield return null;
			}

			if (_diveAnimatorController == null || _particlePrefab == null)
			{
				string path = PlayerGenerator.AnimationBundlePath;

				yield return Controller.StartCoroutine(MonoSingleton<AssetBundleManager>.Instance.DownloadAssetBundle(path));

				AssetBundle animationsBundle = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(path);

				_diveAnimatorController = animationsBundle.LoadAsset<RuntimeAnimatorController>("playerunderwaterac");

				_particlePrefab = animationsBundle.LoadAsset<GameObject>("divebubbleparticle");
			}

			Controller.Animator.runtimeAnimatorController = _diveAnimatorController;

			_particleInstance = Instantiate(_particlePrefab).GetComponent<DivingParticleContainer>();

			SetParticlesAndAudio();
		}

		private void SetParticlesAndAudio()
		{
			// The foot emitters are moved onto the toe bones, and the container is moved onto the
			// head bone at a fixed local offset.
			_particleInstance.rightFoot.transform.SetParent(Controller.gameObject.FindChildRecursively("foot-right-toe"));
			_particleInstance.rightFoot.transform.localPosition = Vector3.zero;
			_particleInstance.leftFoot.transform.SetParent(Controller.gameObject.FindChildRecursively("foot-left-toe"));
			_particleInstance.leftFoot.transform.localPosition = Vector3.zero;

			_particleInstance.transform.SetParent(Controller.gameObject.FindChildRecursively("headnub"));
			_particleInstance.transform.localPosition = new Vector3(0.28f, 0.28f, 0f);

			_breathLoopMethod = BreathLoop();
			Controller.StartCoroutine(_breathLoopMethod);

			_particleInstance.diveAudioLoop.Play();
		}

		private IEnumerator BreathLoop()
		{
			float minBreathTime = 4.5f;
			float maxBreathTime = 6.5f;
			while (true)
			{
				_particleInstance.TriggerBreath();
				// Each breath waits a fresh random 4.5 to 6.5 seconds; the loop runs until
				// RemoveParticlesAndAudio stops it.
				yield return new WaitForSeconds(Random.Range(minBreathTime, maxBreathTime));
			}
		}

		private void RemoveParticlesAndAudio()
		{
			if (_particleInstance == null)
			{
				return;
			}

			_particleInstance.diveAudioLoop.Stop();

			if (_breathLoopMethod != null)
			{
				Controller.StopCoroutine(_breathLoopMethod);
			}

			// The foot emitters were re-parented away from the container, so each is destroyed on
			// its own.
			Destroy(_particleInstance.rightFoot.gameObject);
			Destroy(_particleInstance.leftFoot.gameObject);
			Destroy(_particleInstance.gameObject);
		}
	}
}
