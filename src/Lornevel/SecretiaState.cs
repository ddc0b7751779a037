/*
 * Player movement state that switches the HUD to maze mode while active and restores the saved HUD
 * configuration on exit. Each OnStateUpdate builds a ground-plane move direction relative to the
 * camera from the keyboard axes, a held left mouse button or the touch joystick. It then sets
 * animator speed values, cycles random idle animations while standing, applies gravity through the
 * CharacterController and turns the player toward the direction. Fields such as isMoving,
 * clickTime, speed and moveDirection come from DefaultPlayerState and carry over between frames.
 */
using UnityEngine;

namespace Lornevel
{
    public class SecretiaState : DefaultPlayerState
    {
        public override short Id { get { return PlayerStateType.Secretia; } }

        protected override void OnStateStart()
        {
            base.OnStateStart();
            // Saved before switching to maze mode so OnStateExitPop can put the same HUD
            // configuration back.
            previousHudMode = MonoSingleton<UIController>.Instance.GetCurrentHudConfig();
            MonoSingleton<UIController>.Instance.SetHudMode(HudMode.Maze);
            Controller.Animator.SetBool("Falling", false);
        }

        public override void OnStateExitPop()
        {
            MonoSingleton<UIController>.Instance.SetHudMode(previousHudMode);
        }

        public override void OnStateUpdate()
        {
            Transform camTransform = MonoSingleton<GameController>.Instance.PlayerCamera.transform;
            Vector3 direction = Vector3.zero;
            float currentTime = Time.time;
            // Turn speed passed to iTween.RotateUpdate at the end of the update; a short click
            // that finds a new target sets it to 0 for this frame.
            float rotationSpeed = 40f;
            bool wasMoving = isMoving;

            isMoving = false;

            // Camera forward flattened onto the ground plane; when the camera looks straight down
            // the flattened vector is zero, so z = 1 gives a world-forward fallback.
            Vector3 forward = camTransform.TransformDirection(Vector3.forward);
            forward.y = 0;
            forward = forward.normalized;
            if (forward.sqrMagnitude == 0)
            {
                forward.z = 1;
            }
            // Perpendicular to forward in the XZ plane: forward (0,0,1) gives right (1,0,0).
            var right = new Vector3(forward.z, 0, -forward.x);

            if (!Controller.Suspended)
            {
                bool useQwertInput = MonoSingleton<GameController>.Instance.IsQuerty;
                float verticalAxis = useQwertInput ? Input.GetAxisRaw("VerticalQwerty") : Input.GetAxisRaw("Vertical");
                float horizontalAxis = useQwertInput ? Input.GetAxisRaw("HorizontalQwerty") : Input.GetAxisRaw("Horizontal");

                if (!IsSliding)
                {
                    // Axis input mapped onto the camera axes: with forward (0,0,1) and only
                    // vertical input 1, direction is (0,0,1); the 0.1 squared-magnitude threshold
                    // ignores small axis values.
                    direction.x = horizontalAxis * right.x + verticalAxis * forward.x;
                    direction.z = horizontalAxis * right.z + verticalAxis * forward.z;

                    isMoving = direction.sqrMagnitude > 0.1f;
                }

                // Mouse or touch steering is used only when the keys did not already move the
                // player and the pointer is not over the GUI; clickTime records when the press
                // began.
                if (!isMoving && Input.GetMouseButton(0) && !MonoSingleton<UIController>.Instance.IsMouseOverGUI)
                {
                    if (clickTime == 0.0f)
                    {
                        clickTime = currentTime;
                    }

                    // Only a press held longer than clickDuration steers; shorter presses are
                    // handled as clicks on release in the else branch.
                    if (currentTime - clickTime > clickDuration)
                    {
                        if (Input.touchCount > 0)
                        {
                            var hjm = hud.JoystickMovement;
                            float joystickX = hjm.x;
                            float joystickY = hjm.y;
                            direction.x = joystickX * right.x + joystickY * forward.x;
                            direction.z = joystickX * right.z + joystickY * forward.z;
                            // The joystick offset is clamped to 250 units and divided by
                            // rangeToMaxSpeed, and speed is the length of the result; if
                            // rangeToMaxSpeed were 250, a full deflection would give speed 1.
                            clampedMovementTouch = Vector3.ClampMagnitude((Vector3)hjm, 250f) / rangeToMaxSpeed;
                            speed = Mathf.Sqrt(Mathf.Pow(clampedMovementTouch.x, 2) + Mathf.Pow(clampedMovementTouch.y, 2));
                            isMoving = speed > 0.1f;
                        }
                        else
                        {
                            // Without touches, the direction comes from the screen-space offset
                            // between the player and the cursor; within sqrDistanceFromMouseToStop
                            // the player stays still.
                            var worldPos = Camera.main.WorldToScreenPoint(Controller.transform.position);
                            Vector3 mouseVector = Input.mousePosition - worldPos;

                            if (mouseVector.sqrMagnitude > sqrDistanceFromMouseToStop)
                            {
                                float mouseX = Vector3.Dot(mouseVector, Vector3.right);
                                float mouseY = Vector3.Dot(mouseVector, Vector3.up);
                                direction.x = mouseX * right.x + mouseY * forward.x;
                                direction.z = mouseX * right.z + mouseY * forward.z;

                                isMoving = direction.sqrMagnitude > 0.1f;
                            }
                        }
                    }
                } else {
                    // A release between 0.01 seconds and clickDuration after the press counts as a
                    // click: speed is reset and FindNewTarget is tried. clickTime is cleared on
                    // every pass through this branch.
                    if(clickTime > 0.0f && currentTime - clickTime > 0.01f && currentTime - clickTime <= clickDuration)
                    {
                        speed = 0f;
                        if (FindNewTarget()) {
                            rotationSpeed = 0f;
                        }
                    }
                    clickTime = 0.0f;
                }
            }

            if (isMoving)
            {
                // Running applies when Shift is held or speed has reached 1; with touch, the
                // animator speed follows the joystick speed, otherwise it uses maxSpeed.
                if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift) || speed >= 1)
                { 
                    if (Input.touchCount > 0)
                    {
                        Controller.Animator.SetFloat(AnimatorSpeedProperty, 0.5f);
                        Controller.Animator.speed = speed;
                    }
                    else
                    {
                        Controller.Animator.SetFloat(AnimatorSpeedProperty, 0.5f);
                        Controller.Animator.speed = maxSpeed;
                    }
                }
                else
                {
                    Controller.Animator.SetFloat(AnimatorSpeedProperty, 0.5f);
                    Controller.Animator.speed = 1.0f;
                }

            }
            else
            {
                Controller.Animator.SetFloat(AnimatorSpeedProperty, 0.0f);
                Controller.Animator.speed = 1.0f;

                // The first still frame after moving broadcasts OnPlayerStoppedMoving and resets
                // the idle animation; later still frames pick a random idle from 0 to 2 after a
                // random wait of 10 to 30 seconds.
                if (wasMoving)
                {
                    Messenger.Broadcast(Messages.OnPlayerStoppedMoving);

                    Controller.Animator.SetInteger(AnimatorIdleProperty, 0);
                    nextIdleUpdate = Random.Range(10f, 30f);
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

            if (!Controller.Suspended && !MonoSingleton<GameController>.Instance.IsLoadingAScene)
            {
                // Leftover motion decays toward zero each frame while y gains gravity, with
                // downward speed capped at 9.81; this is skipped while suspended or while a scene
                // is loading.
                moveDirection = Vector3.Lerp(moveDirection, Vector3.zero, Time.deltaTime);
                moveDirection.y = Mathf.Max(-9.81f, moveDirection.y - gravity * Time.deltaTime);
                Controller.CharacterController.Move(moveDirection * Time.deltaTime);
            }

            if (Controller.CharacterController.isGrounded && direction.sqrMagnitude > 0.01f)
            {
                // Only the yaw of the look rotation is kept, so the player turns about the
                // vertical axis alone.
                direction = Quaternion.LookRotation(direction).eulerAngles;
                direction.x = 0f;
                direction.z = 0f;
                iTween.RotateUpdate(Controller.gameObject, direction, rotationSpeed * Time.deltaTime);
            }
        }

        private UGUIHUDController.HudConfig previousHudMode;
    }
}
