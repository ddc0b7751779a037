/*
 * Carries the player onto the condor's tower and back as a player state on the PlayerController
 * stack. OnStateStart saves the animator controller, turns off the CharacterController and starts
 * DoJumpUp on the Controller; it swaps in jumpToCondorAC, runs DoJump and then freezes the camera
 * at the game position. JumpDown runs DoJumpDown, which clears isUp before calling
 * SetPreviousState. OnStateExitPop restores the animator, the CharacterController and camera
 * movement.
 */
using System.Collections;
using UnityEngine;

namespace Lornevel
{
    /// <summary>
    /// The player jumps up onto the condor's tower and stays there, with the camera held at the
    /// game camera position, until JumpDown takes them back down; then the previous state runs
    /// again.
    /// </summary>
    public class CondorHeightState : PlayerControllerState
    {
        private const string JumpTriggerName = "Jump";
        /// <summary>
        /// Used both as the tween time and as the wait, so the final snap in DoJump comes when the
        /// tween should have ended.
        /// </summary>
        private const float JumpTime = 1f;

        private CondorHeightStateParameters condorParameters;
        private RuntimeAnimatorController previousController;
        /// <summary>
        /// True only from the end of the jump up to the end of the jump down; JumpDown and
        /// OnStateExitPop both check it.
        /// </summary>
        private bool isUp;
        private bool isJumping;

        public override short Id
        {
            get { return PlayerStateType.CondorHeight; }
        }

        /// <summary>
        /// False while any jump coroutine runs.
        /// </summary>
        public override bool IsIdle
        {
            get { return !isJumping; }
        }

        protected override void OnStateStart()
        {
            // Null when no parameters were given or they are of another kind.
            condorParameters = Parameters as CondorHeightStateParameters;
            if (condorParameters == null)
            {
                Debug.LogError("CondorHeightState started without CondorHeightStateParameters");
                // condorParameters stays null here, so OnStateExitPop then leaves the player
                // untouched.
                Controller.SetPreviousState();
                return;
            }

            // Saved before jumpToCondorAC replaces it, so OnStateExitPop can put it back.
            previousController = Controller.Animator.runtimeAnimatorController;
            // Stays off for the whole state, so that the tween and the direct transform writes
            // move the player.
            Controller.CharacterController.enabled = false;
            Controller.StartCoroutine(DoJumpUp());
        }

        /// <summary>
        /// Jumps from the tower down and ends the state.
        /// </summary>
        public void JumpDown()
        {
            // Ignored before the player is up or during a jump, so repeated calls start only one
            // jump down.
            if (!isUp || isJumping)
            {
                return;
            }
            Controller.StartCoroutine(DoJumpDown());
        }

        public override void OnStateExitPop()
        {
            if (condorParameters == null)
            {
                return;
            }
            // Leaving while still up puts the player back in front of the tower.
            if (isUp && condorParameters.beforeTowerPosition != null)
            {
                Controller.transform.position = condorParameters.beforeTowerPosition.position;
                Controller.transform.rotation = condorParameters.beforeTowerPosition.rotation;
            }
            Controller.Animator.runtimeAnimatorController = previousController;
            Controller.CharacterController.enabled = true;

            // Undoes the Freeze of DoJumpUp; it is called even if the state ends before the camera
            // was frozen.
            BasePlayerCamera playerCamera = MonoSingleton<GameController>.Instance.PlayerCamera;
            if (playerCamera != null)
            {
                playerCamera.EnableMovement();
            }
        }

        private IEnumerator DoJumpUp()
        {
            isJumping = true;
            if (condorParameters.jumpToCondorAC != null)
            {
                Controller.Animator.runtimeAnimatorController = condorParameters.jumpToCondorAC;
            }
            yield return Controller.StartCoroutine(DoJump(condorParameters.jumpStartPosition, condorParameters.jumpEndPosition));

            BasePlayerCamera playerCamera = MonoSingleton<GameController>.Instance.PlayerCamera;
            // Without gameCameraPosition the camera is not frozen.
            if (playerCamera != null && condorParameters.gameCameraPosition != null)
            {
                playerCamera.Freeze();
                playerCamera.transform.position = condorParameters.gameCameraPosition.position;
                playerCamera.transform.rotation = condorParameters.gameCameraPosition.rotation;
            }
            isUp = true;
            isJumping = false;
        }

        private IEnumerator DoJumpDown()
        {
            isJumping = true;
            yield return Controller.StartCoroutine(DoJump(condorParameters.jumpOffTowerStartPosition, condorParameters.jumpOffTowerEndPosition));
            isUp = false;
            isJumping = false;
            // isUp is already false, so leaving now keeps the player at the landing spot instead
            // of in front of the tower.
            Controller.SetPreviousState();
        }

        private IEnumerator DoJump(Transform from, Transform to)
        {
            // With no start transform the jump starts where the player stands.
            if (from != null)
            {
                Controller.transform.position = from.position;
                Controller.transform.rotation = from.rotation;
            }
            // With no end transform there is no animation and no wait.
            if (to == null)
            {
                yield break;
            }
            Controller.Animator.SetTrigger(JumpTriggerName);
            iTween.MoveTo(Controller.gameObject, iTween.Hash(iTweenX.position, to.position, iTweenX.time, JumpTime, iTweenX.easeType, iTween.EaseType.easeInOutSine));
            yield return new WaitForSeconds(JumpTime);
            // Makes the end position exact and sets the rotation, which MoveTo leaves alone.
            Controller.transform.position = to.position;
            Controller.transform.rotation = to.rotation;
        }
    }
}
