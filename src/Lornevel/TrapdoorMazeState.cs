/*
 * Drops the player through a trapdoor and then loads a maze. DoFallDown hides the HUD, fixes the
 * camera at its current position and disables the CharacterController. It then pulses the Jumping
 * animator flag for one frame and tweens the player 3 units down over fallTime. Finally it calls
 * SecretiaEnterTrigger.LoadAppropriateMaze, passing mazeExitSpawn when one is set; the HUD is
 * shown again on exit.
 */
using UnityEngine;
using System.Collections;

namespace Lornevel
{
    public class TrapdoorMazeStateParameters : IPlayerControllerStateParameters
    {
        public string mazeExitSpawn;
    }

    public class TrapdoorMazeState : PlayerControllerState
    {
        static readonly float fallTime = 1f;

        private TrapdoorMazeStateParameters trapdoorMazeStateParameters;

        public override short Id { get { return PlayerStateType.TrapdoorMaze; } }

        protected override void OnStateStart()
        {
            trapdoorMazeStateParameters = Parameters as TrapdoorMazeStateParameters;

            Controller.StartCoroutine(DoFallDown());
        }

        public override void OnStateExitPop()
        {
            MonoSingleton<UIController>.Instance.ShowHUD();
        }

        IEnumerator DoFallDown()
        {
            MonoSingleton<UIController>.Instance.HideHUD();
            SPPlayerCamera playerCamera =  (SPPlayerCamera)MonoSingleton<GameController>.Instance.PlayerCamera;
            playerCamera.FixAt(playerCamera.transform.position);

            Controller.Animator.SetFloat("Speed", 0.0f);
            Controller.CharacterController.enabled = false;
            Controller.Animator.SetBool("Jumping", true);
            // Jumping is true for a single frame before being cleared.
            yield return null;
            Controller.Animator.SetBool("Jumping", false);

            iTween.MoveTo(Controller.gameObject, iTween.Hash(
                iTweenX.position, Controller.transform.position + Vector3.down * 3f,
                iTweenX.time, fallTime,
                iTweenX.easeType, iTween.EaseType.easeInCubic));

            yield return new WaitForSeconds(fallTime);
            // Null parameters or an empty spawn name use the parameterless overload.
            if (trapdoorMazeStateParameters != null && !string.IsNullOrEmpty(trapdoorMazeStateParameters.mazeExitSpawn))
            {
                SecretiaEnterTrigger.LoadAppropriateMaze(trapdoorMazeStateParameters.mazeExitSpawn);
            }
            else
            {
                SecretiaEnterTrigger.LoadAppropriateMaze();
            }
        }
    }
}
