/*
 * Holds the player suspended for a set time or until popped, optionally turning off root motion
 * and parenting the player to another transform. SuspendStateParameters configures this; missing
 * parameters mean suspending indefinitely, with movement allowed and no parent. Each OnStateUpdate
 * checks the end time, then walks the player along any path started through requestedWalktoTarget,
 * without reading player input. OnStateExitPop undoes the root motion and parent changes made at
 * start.
 */
using UnityEngine;

namespace Lornevel
{
    public class SuspendStateParameters : IPlayerControllerStateParameters
    {
        /// <summary>
        /// set to zero or negative number to keep suspending indefinitely
        /// </summary>
        public float endSuspendTime;
        /// <summary>
        /// if true, root motion is disabled while suspended
        /// </summary>
        public bool disableMovement;
        /// <summary>
        /// Transform the player is parented to while suspended; null leaves the hierarchy
        /// unchanged.
        /// </summary>
        public Transform attachTo;
    }

    public class SuspendState : DefaultPlayerState
    {
        SuspendStateParameters suspendStateParameters;
        float startTime;

        /// <summary>
        /// Root motion setting saved at start so exit can restore it; used only when
        /// disableMovement is set.
        /// </summary>
        bool wasRootMotionApplied;

        private Transform previousParent;

        public override short Id { get { return PlayerStateType.Suspended; } }

        /// <summary>
        /// States allowed to be pushed on top of this one, including another suspend.
        /// </summary>
        public override bool CanBeStackedBy(short otherState)
        {
            return otherState == PlayerStateType.InSceneMiniscope || otherState == PlayerStateType.Suspended || otherState == PlayerStateType.Teleport || otherState == PlayerStateType.Naftoflex;
        }

        protected override void OnStateStart()
        {
            suspendStateParameters = Parameters as SuspendStateParameters;
            if (suspendStateParameters == null)
            {
                suspendStateParameters = new SuspendStateParameters
                {
                    endSuspendTime = 0,
                    disableMovement = false,
                    attachTo = null
                };
            }
            startTime = Time.time;


            // Starting with isMoving true means that, if no path is active, the first update
            // treats the player as having just stopped: it broadcasts OnPlayerStoppedMoving and
            // resets the idle animation.
            isMoving = true;

            nextIdleUpdate = 10f;

            SetupMasks();
            Controller.Animator.SetBool(AnimatorJumpingProperty, false);

            if (suspendStateParameters.disableMovement)
            {
                wasRootMotionApplied = Controller.Animator.applyRootMotion;
                Controller.Animator.applyRootMotion = false;
            }

            if (suspendStateParameters.attachTo != null)
            {
                previousParent = Controller.transform.parent;
                // SetParent keeps the world position by default, so attaching does not move the
                // player.
                Controller.transform.SetParent(suspendStateParameters.attachTo);
            }
        }

        public override void OnStateExitPop()
        {
            if (suspendStateParameters.disableMovement)
            {
                Controller.Animator.applyRootMotion = wasRootMotionApplied;
            }

            if (suspendStateParameters.attachTo != null)
            {
                Controller.transform.SetParent(previousParent);
                // Reparenting while keeping world transforms can leave a localScale other than one
                // when the parents' scales differ, so the scale is set back to one.
                Controller.transform.localScale = Vector3.one;
            }
        }

        public override void OnStateUpdate()
        {
            UpdateEndTime();
            UpdatePathfinding();
        }

        private void UpdateEndTime()
        {
            // With endSuspendTime 3 and a start at 10 seconds, the state pops at or after 13
            // seconds; a value of 0 or below never pops here.
            if (suspendStateParameters.endSuspendTime > 0 && Time.time >= (suspendStateParameters.endSuspendTime + startTime))
            {
                Controller.SetPreviousState();
            }
        }

        private void UpdatePathfinding()
        {
            Transform camTransform = MonoSingleton<GameController>.Instance.PlayerCamera.transform;
            Vector3 direction = Vector3.zero;
            float currentTime = Time.time;
            float rotationSpeed = 40f;
            bool wasMoving = isMoving;

            isMoving = false;

            Vector3 forward = camTransform.TransformDirection(Vector3.forward);
            forward.y = 0;
            forward = forward.normalized;
            if (forward.sqrMagnitude == 0)
            {
                forward.z = 1;
            }

            // A requested walk target starts a path once and is then cleared; a zero vector means
            // no request.
            if (requestedWalktoTarget != Vector3.zero)
            {
                StartPath(requestedWalktoTarget);
                requestedWalktoTarget = Vector3.zero;
                rotationSpeed = 0f;
            }
            // Steers toward the current path node on the ground plane and advances to the next
            // node once within 0.5 units; walking ends when pathNodeIndex passes the last node.
            if (!isMoving && endOfPathPosition != Vector3.zero && currentPath != null && pathNodeIndex < currentPath.vectorPath.Count)
            {
                direction.x = currentPath.vectorPath[pathNodeIndex].x - Controller.transform.position.x;
                direction.z = currentPath.vectorPath[pathNodeIndex].z - Controller.transform.position.z;
                isMoving = true;
                if (Vector3.Distance(Controller.transform.position, currentPath.vectorPath[pathNodeIndex]) < 0.5f) { pathNodeIndex++; }
            }

            if (isMoving)
            {
                Controller.Animator.SetFloat(AnimatorSpeedProperty, 0.5f);
                Controller.Animator.speed = 1f;
            }
            else
            {
                Controller.Animator.SetFloat(AnimatorSpeedProperty, 0.0f);
                Controller.Animator.speed = 1f;

                if (wasMoving)
                {
                    Messenger.Broadcast(Messages.OnPlayerStoppedMoving);
                    Controller.Animator.SetInteger(AnimatorIdleProperty, 0);
                    nextIdleUpdate = UnityEngine.Random.Range(10f, 30f);
                    lastIdleUpdate = currentTime;
                }
                else if (currentTime - lastIdleUpdate > nextIdleUpdate)
                {
                    int randomId = Random.Range(0, 3);
                    Controller.Animator.SetInteger(AnimatorIdleProperty, randomId);
                    nextIdleUpdate = Random.Range(10f, 30f);
                    lastIdleUpdate = currentTime;
                }
            }

            // Faces the next path node by yaw only; rotationSpeed is 0 on the frame a new path
            // starts.
            if (Controller.CharacterController.isGrounded && direction.sqrMagnitude > 0.01f)
            {
                direction = Quaternion.LookRotation(direction).eulerAngles;
                direction.x = 0f;
                direction.z = 0f;
                iTween.RotateUpdate(Controller.gameObject, direction, rotationSpeed * Time.deltaTime);
            }
        }
    }
}
