/*
 * Plays a one-off dance on the player by swapping in an animator controller loaded from the player
 * animation asset bundle, then restoring the old controller and returning to the previous state.
 * OnStateStart saves the current controller and starts the DoDance coroutine on the Controller.
 * The dance ends after parameters.DanceLength seconds or, when parameters.CanStop is set, on the
 * first qualifying input seen in OnStateUpdate. Both endings go through StopDance, which fires
 * OnDanceDone, puts the saved controller back and pops the state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Lornevel
{
    public class AntiRainDanceState : PlayerControllerState
    {
        private ReverseRainDanceStateParameters parameters;
        private Coroutine doDanceCoroutine;

        private RuntimeAnimatorController previousController;

        public override short Id { get { return 3; } }

        private bool InputThisFrame
        {
            get
            {
                // True when any key or mouse button went down this frame, except a left click made
                // while the pointer is over the GUI.
                return Input.anyKeyDown && !(Input.GetMouseButtonDown(0) && MonoSingleton<UIController>.Instance.IsMouseOverGUI);
            }
        }

        protected override void OnStateStart()
        {
            // Must be read before DoDance replaces the controller; otherwise StopDance would
            // restore the dance controller.
            previousController = Controller.Animator.runtimeAnimatorController;
            parameters = Parameters as ReverseRainDanceStateParameters;
            base.OnStateStart();

            doDanceCoroutine = Controller.StartCoroutine(DoDance());
        }

        public override void OnStateExitPop()
        {
            if (doDanceCoroutine != null)
            {
                Controller.StopCoroutine(doDanceCoroutine);
                doDanceCoroutine = null;
            }
        }

        public override void OnStateUpdate()
        {
            if (InputThisFrame && parameters.CanStop)
            {
                StopDance();
            }
        }

        IEnumerator DoDance()
        {
            string path = PlayerGenerator.AnimationBundlePath;
            yield return Controller.StartCoroutine(MonoSingleton<AssetBundleManager>.Instance.DownloadAssetBundle(path));

            AssetBundle animationsBundle = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(path);
            RuntimeAnimatorController danceController = animationsBundle.LoadAsset<RuntimeAnimatorController>("playerdanceac");
            Controller.Animator.runtimeAnimatorController = danceController;
            Controller.Animator.SetTrigger("ReverseRainDance");

            yield return new WaitForSeconds(parameters.DanceLength);
            StopDance();
            doDanceCoroutine = null;
        }

        void StopDance()
        {
            parameters.OnDanceDone.Invoke();
            Controller.Animator.runtimeAnimatorController = previousController;
            Controller.SetPreviousState();
        }
    }
}
