/*
 * Runs an idle dance for the player. While not dancing, it runs the inherited movement update and
 * counts seconds without input; after one such second it swaps in a dance animator controller and
 * starts dancing. While dancing, any input ends the dance and restores the earlier controller. Two
 * countdowns pick a random dance and speak a dancing one-liner at random intervals.
 */
using System.Collections;
using UnityEngine;

namespace Lornevel
{
	public class DancingState : DefaultPlayerState
	{
		private float startDanceTime;
		private float timeTillTalk;
		private float timeTillNextDance;
		private float timeWithoutInput;

		private bool isDancing = false;

		private const float MaxTalkTime = 20f;
		private const float MinTalkTime = 10f;

		private const float MinNextDanceTime = 10f;
		private const float MaxNextDanceTime = 15f;

		private const float NoInputDanceDelay = 1f;

		private const int NumberOfDances = 4;

		private const string AnimatorDanceProperty = "DanceNr";

		private RuntimeAnimatorController danceController;
		private RuntimeAnimatorController previousController;
		private IEnumerator loadAndSetDanceACRoutine;

		public override short Id
		{
			get { return (short)PlayerController.PlayerState.Dancing; }
		}

		/// <summary>
		/// True while any key or mouse button is held, except a left-button press over the GUI, so
		/// clicking UI does not count as input.
		/// </summary>
		private bool InputThisFrame
		{
			get
			{
				return Input.anyKey && !(Input.GetMouseButton(0) && MonoSingleton<UIController>.Instance.IsMouseOverGUI);
			}
		}

		protected override void OnStateStart()
		{
			startDanceTime = Time.time;
			timeTillTalk = Random.Range(MinTalkTime, MaxTalkTime); // This is done so it's not the same amount of time for each state
			// Read before base.OnStateStart can swap in the default controller, so StopDancing
			// restores what was on the animator before this state.
			previousController = Controller.Animator.runtimeAnimatorController;

			base.OnStateStart();
		}

		public override void OnStateExitPop()
		{
			StopDancing();
		}

		public override void OnStateUpdate()
		{
			if (!isDancing)
			{
				base.OnStateUpdate();

				if (IsLoadingDefaultAnimator)
					return;

				// Any input resets the count; with no input at 60 fps it reaches NoInputDanceDelay
				// after about 60 frames.
				timeWithoutInput = InputThisFrame ? 0f : timeWithoutInput + Time.deltaTime;

				if (timeWithoutInput >= NoInputDanceDelay)
					StartDancing();
			}
			else
			{
				if (InputThisFrame)
					StopDancing();

				// Handle dances
				timeTillNextDance -= Time.deltaTime;

				// timeTillNextDance starts at 0, so the first dancing frame picks another dance
				// and starts a 10 to 15 second interval.
				if (timeTillNextDance <= 0f)
				{
					timeTillNextDance = Random.Range(MinNextDanceTime, MaxNextDanceTime);
					SelectNextDance();
				}

				// Handle talking
				timeTillTalk -= Time.deltaTime;

				if (timeTillTalk <= 0f)
				{
					timeTillTalk = Random.Range(MinTalkTime, MaxTalkTime);
					PlayerOneliners.SpeakOneliner(OnelinerCatagory.Dancing);
				}
			}
		}

		private void StartDancing()
		{
			isDancing = true;
			startDanceTime = Time.time;

			if (danceController == null)
			{
				loadAndSetDanceACRoutine = LoadAndSetDanceAC();
				Controller.StartCoroutine(loadAndSetDanceACRoutine);
			}
			else
			{
				Controller.Animator.runtimeAnimatorController = danceController;
				SelectNextDance();
			}
		}

		public void SelectNextDance()
		{
			// The animation clip should adjust it's length to the music track. 
			// Therfore it's independent of this script
			int nextDance = Random.Range(1, NumberOfDances);
			Controller.Animator.SetInteger(AnimatorDanceProperty, nextDance);
		}

		private void StopDancing()
		{
			if (!isDancing)
				return;

			isDancing = false;
			// Restarts the one-second countdown so the dance does not resume on the very next
			// frame.
			timeWithoutInput = 0f;

			// Register action if player is in Discoteca
			if (MonoSingleton<GameController>.Instance.CurrentScene == GlobalNames.DiscothecaSceneName)
				Actions.DancedAction(Time.time - startDanceTime);

			// Stops a bundle load that is still running, so it cannot set the dance controller
			// after the restore below.
			Controller.StopCoroutine(loadAndSetDanceACRoutine);
			Controller.Animator.runtimeAnimatorController = previousController;
		}

		private IEnumerator LoadAndSetDanceAC()
		{
			if (danceController == null)
			{
				string path = PlayerGenerator.AnimationBundlePath;

				yield return Controller.StartCoroutine(MonoSingleton<AssetBundleManager>.Instance.DownloadAssetBundle(path));

				AssetBundle animationsBundle = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(path);

				danceController = animationsBundle.LoadAsset<RuntimeAnimatorController>("playerdanceac");
			}

			Controller.Animator.runtimeAnimatorController = danceController;

			SelectNextDance();
		}
	}
}
