using UnityEngine;
using Pathfinding;
using System.Collections;
using Lornevel;

namespace Lornevel
{
	/// <summary>
	/// Base walking state: keyboard, touch joystick, hold-mouse steering and click-to-walk
	/// pathfinding, plus jump, gravity and idle variations.
	/// </summary>
	public class DefaultPlayerState : PlayerControllerState
	{
		protected static UGUIHUDController hud;

		protected const int nbIdleAnimations = 3;

		protected const float gravity = 9.81f;
		protected const float normalSpeed = 1f;
		protected const float maxSpeed = 1.5f;
		protected const float rotateSpeed = 40f;
		protected const float clickDuration = 0.2f;
		protected const float sqrDistanceFromMouseToStop = 800f;
		protected const float rangeTouch = 250f;
		/// <summary>
		/// 250 / 166.666667 = 1.5, so a joystick pushed to its full range gives speed 1.5, equal to
		/// maxSpeed.
		/// </summary>
		protected const float rangeToMaxSpeed = 166.666667f;
		protected const float minIdleUpdateTime = 10f;
		protected const float maxIdleUpdateTime = 30f;

		protected const string AnimatorSpeedProperty = "Speed";
		protected const string AnimatorJumpingProperty = "Jumping";
		protected const string AnimatorIdleProperty = "Idle";
		protected const string AnimatorTakePictureProperty = "TakePicture";
		protected const string AnimatorStandingProperty = "Standing";
		protected const string AnimatorCheerProperty = "Cheer1";

		protected const float pathPointTreshold = 0.5f;

		private const float jumpSpeed = 4f;
		private const float minimumPathTargetDetla = 0.25f;
		private const float slidePushPower = 2f;

		/// <summary>
		/// Static so the default controller is loaded once and shared by every state deriving from
		/// this one.
		/// </summary>
		private static RuntimeAnimatorController defaultAnimatorController;

		protected bool isMoving;
		protected float speed;
		protected Vector3 moveDirection;
		protected float clickTime;
		protected Vector3 clampedMovementTouch;
		protected float nextIdleUpdate; // time the character idles before he switches idle animation
		protected float lastIdleUpdate;
		protected Vector3 requestedWalktoTarget;
		protected Vector3 endOfPathPosition;
		protected Path currentPath;
		protected int pathNodeIndex;

		private int pickMask;
		private int ignoreMask;

		public DefaultPlayerState() : base()
		{
		}

		public override bool IsIdle
		{
			get
			{
				return !isMoving;
			}
		}

		public override short Id
		{
			get { return (short)PlayerController.PlayerState.Default; }
		}

		protected bool IsLoadingDefaultAnimator
		{
			// Subclasses check this to wait until the default controller is assigned before
			// running movement.
			get { return defaultAnimatorController == null; }
		}

		protected bool IsSliding
		{
			get
			{
				// Only positive x or z counts, so a slide towards negative x and z does not block
				// input.
				return (moveDirection.x > 0f || moveDirection.z > 0f);
			}
		}

		protected override void OnStateStart()
		{
			// Starting as moving makes the first still frame take the stopped branch and reset the
			// idle timer.
			isMoving = true;
			nextIdleUpdate = minIdleUpdateTime;
			SetupMasks();

			if (hud == null)
				hud = MonoSingleton<UIController>.Instance.GetPanel("HUDPanel").GetComponent<UGUIHUDController>();

			Controller.StartCoroutine(LoadAndSetDefaultAnimator());
		}

		public override void OnStateExitStack()
		{
			Controller.Animator.SetFloat(AnimatorSpeedProperty, 0f);
			Controller.Animator.speed = normalSpeed; // for if running is interrupted inside a movement state
		}

		protected void SetupMasks()
		{
			// Masks are built once per state; zero marks them as not yet built.
			if (ignoreMask == 0)
			{
				ignoreMask = 1 << LayerMask.NameToLayer("Interactive") | 1 << LayerMask.NameToLayer("NGUI") |
				1 << LayerMask.NameToLayer("Character") | 1 << LayerMask.NameToLayer("UI") |
				1 << LayerMask.NameToLayer("TextBalloon");
			}

			if (pickMask == 0)
			{
				pickMask = 1 << LayerMask.NameToLayer("Ground") | 1 << LayerMask.NameToLayer("Obstacles") | 
				1 << LayerMask.NameToLayer("AStarObstacle") | ignoreMask;
			}
		}

		private IEnumerator LoadAndSetDefaultAnimator()
		{
			if (defaultAnimatorController == null)
			{
				string path = PlayerGenerator.AnimationBundlePath;

				yield return Controller.StartCoroutine(MonoSingleton<AssetBundleManager>.Instance.DownloadAssetBundle(path));

				AssetBundle animationsBundle = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(path);

				defaultAnimatorController = animationsBundle.LoadAsset<RuntimeAnimatorController>("playerdefaultac");
			}

			Controller.Animator.runtimeAnimatorController = defaultAnimatorController;
		}

		public override void OnStateUpdate()
		{
			if (IsLoadingDefaultAnimator)
				return;

			Transform lookDir = MonoSingleton<GameController>.Instance.PlayerCamera.transform;
			Vector3 directionVector = Vector3.zero;

			float currentTime = Time.time;
			float currentRotateSpeed = rotateSpeed;
			bool wasMoving = isMoving;

			// Reset each frame; only input or an active path sets it true again.
			isMoving = false;

			// Get forward movement, Forward has to line up with what the camera sees as forward.
			Vector3 forward = lookDir.TransformDirection(Vector3.forward);
			forward.y = 0f;
			forward = forward.normalized;

			// With a camera looking straight down the flattened forward is zero, so world forward
			// is used instead.
			if (forward.sqrMagnitude == 0f)
				forward.z = 1f;

			// part of the code for the input based movement AND the joystick movement.
			Vector3 right = new Vector3(forward.z, 0f, -forward.x);

			bool isQuerty = MonoSingleton<GameController>.Instance.IsQuerty;

			float v = 0f;
			float h = 0f;

			if (MonoSingleton<GameController>.Instance.IsLoadingAScene == false)
				v = (isQuerty) ? Input.GetAxisRaw("VerticalQwerty") : Input.GetAxisRaw("Vertical");

			// Horizontal input is read even while a scene loads; only forward and back are
			// blocked.
			h = (isQuerty) ? Input.GetAxisRaw("HorizontalQwerty") : Input.GetAxisRaw("Horizontal");

			if (!IsSliding)
			{
				// This is where the character checks if it needs to be able to respond to inputs.
				// Sums together the scalar inputs with the vector directions to produce a single vector.
				directionVector.x = h * right.x + v * forward.x;
				directionVector.z = h * right.z + v * forward.z;
				isMoving = directionVector.sqrMagnitude > 0.1f;
			}

			// If the character is not moving and the player is pressing the left mouse button emulate joystick movement
			if (!isMoving && Input.GetMouseButton(0) && !MonoSingleton<UIController>.Instance.IsMouseOverGUI &&
				MonoSingleton<GameController>.Instance.IsLoadingAScene == false)
			{
				// Records when the button went down; zero means no press is being timed.
				if (clickTime == 0f)
					clickTime = currentTime;

				// LIJK UNITY FPS-EXAMPLE
				if (currentTime - clickTime > clickDuration) // if the time has surpassed the clickduration
				{
					if (Input.touchCount > 0) // if there are touches then use them
					{
						// This vector2 contains the touchscreen movement information.
						Vector2 joystickMovement = hud.JoystickMovement;

						float joystickXMovement = joystickMovement.x;
						float joystickYMovement = joystickMovement.y;

						// Same vector construction as with the keyboard movement, apparently the only
						// difference is the way the 0-to-1 value is calculated (The scalar part).
						directionVector.x = (joystickXMovement * right.x) + (joystickYMovement * forward.x);
						directionVector.z = (joystickXMovement * right.z) + (joystickYMovement * forward.z);

						clampedMovementTouch = Vector3.ClampMagnitude(joystickMovement, rangeTouch) / rangeToMaxSpeed;
						// This is the magnitude of the scaled joystick vector, from 0 up to 1.5.
						speed = (Mathf.Sqrt(Mathf.Pow(clampedMovementTouch.x, 2f) + Mathf.Pow(clampedMovementTouch.y, 2f)));

						isMoving = speed > 0.1f;
					}
					else // if there is no touch then use the mouse
					{
						// Creates a Vector3, which represends the mouse offset
						Vector3 mouseOffsetVector = Input.mousePosition - Camera.main.WorldToScreenPoint(Controller.transform.position);

						// Checks if the mouse has moved a certain distance from the character
						if (mouseOffsetVector.sqrMagnitude > sqrDistanceFromMouseToStop) 
						{
							// These variables express how much the target is on the screens right or left,
							// down or up.
							float verticalOffset = Vector3.Dot(mouseOffsetVector, Vector3.right); // x-direction
							float horizontalOffset = Vector3.Dot(mouseOffsetVector, Vector3.up); // y-direction
							directionVector.x = verticalOffset * right.x + horizontalOffset * forward.x;
							directionVector.z = verticalOffset * right.z + horizontalOffset * forward.z;
							isMoving = directionVector.sqrMagnitude > 0.1f;
						}
					}
				}
			}
			else
			{
				// A short click starts a pathfinding run to the clicked position.
				if (clickTime > 0f && currentTime - clickTime > 0.01f && currentTime - clickTime <= clickDuration)
				{
					speed = 0f;

					if (FindNewTarget()) // Start path finding to the position we found
						currentRotateSpeed = 0f;
				}

				clickTime = 0f;
			}

			// Vector3.zero means no request, so a walk target exactly at the world origin is never
			// used.
			if (requestedWalktoTarget != Vector3.zero) // if a new destination is requested
			{
				StartPath(requestedWalktoTarget);
				requestedWalktoTarget = Vector3.zero;
				currentRotateSpeed = 0f;
			}

			if (!isMoving)
			{
				// Character is moving for it's own (pathfinding instead of user-input)
				if (endOfPathPosition != Vector3.zero && currentPath != null && pathNodeIndex < currentPath.vectorPath.Count)
				{
					if (pathNodeIndex < currentPath.vectorPath.Count)
					{
						directionVector.x = currentPath.vectorPath[pathNodeIndex].x - Controller.transform.position.x;
						directionVector.z = currentPath.vectorPath[pathNodeIndex].z - Controller.transform.position.z;
						isMoving = true;

						// A node counts as reached within 0.5 units, then the next node becomes
						// the target.
						if (Vector3.Distance(Controller.transform.position, currentPath.vectorPath[pathNodeIndex]) < pathPointTreshold)
							pathNodeIndex++;
					}
					else
						StopMovement();
				}
			}
			else
				endOfPathPosition = Vector3.zero;

			if (Input.GetButtonDown("Jump") || hud.JoystickJump)
			{
				if (Controller.CharacterController.isGrounded && !IsSliding && !MonoSingleton<GameController>.Instance.IsLoadingAScene)
				{
					moveDirection.y = jumpSpeed;
					Controller.Animator.SetBool(AnimatorJumpingProperty, true);
					GoogleAnalyticsHelper.LogEvent("Movement", "Jump", MonoSingleton<GameController>.Instance.CurrentScene);
				}
			}
			else
				Controller.Animator.SetBool(AnimatorJumpingProperty, false);

			if (isMoving)
			{
				// With touch, speed drives animation playback; otherwise Shift or a speed of at
				// least 1 runs at 1.5.
				if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift) || speed >= normalSpeed)
				{
					// The speed is caused by the joystick/touch movement
					// Checks if the player is using a touch screen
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
					Controller.Animator.speed = normalSpeed;
				}
			}
			else
			{
				Controller.Animator.SetFloat(AnimatorSpeedProperty, 0);
				Controller.Animator.speed = normalSpeed;

				// On the first still frame idle goes back to variant 0 and a 10 to 30 second timer
				// starts for the next variant.
				if (wasMoving)
				{
					Messenger.Broadcast(Messages.OnPlayerStoppedMoving);

					Controller.Animator.SetInteger(AnimatorIdleProperty, 0);
					nextIdleUpdate = Random.Range(minIdleUpdateTime, maxIdleUpdateTime);
					lastIdleUpdate = currentTime;
				}
				else
				{
					if ((currentTime - lastIdleUpdate) > nextIdleUpdate)
					{
						int nextIdleAnimation = Random.Range(0, nbIdleAnimations);
						Controller.Animator.SetInteger(AnimatorIdleProperty, nextIdleAnimation);
						nextIdleUpdate = Random.Range(minIdleUpdateTime, maxIdleUpdateTime);
						lastIdleUpdate = currentTime;
					}
				}
			}

			// Horizontal push from sliding or jumping fades towards zero over time.
			moveDirection = Vector3.Lerp(moveDirection, Vector3.zero, Time.deltaTime);

			// Downward speed is capped at -9.81 so long falls do not speed up without limit.
			moveDirection.y = Mathf.Max(-gravity, moveDirection.y - gravity * Time.deltaTime);

			// Keep sliding down something when falling down
			bool isFalling = (!Controller.CharacterController.isGrounded && !IsSliding && moveDirection.y < jumpSpeed / 2 && !Physics.Raycast(Controller.transform.position, Vector3.down, 2f));
			Controller.Animator.SetBool("Falling", isFalling);

			// Apply motion to the character controller.
			Controller.CharacterController.Move(moveDirection * Time.deltaTime);

			// Rotate character according to Input which comes from either; the joystick, keyboard, or mouse - left click.
			if (Controller.CharacterController.isGrounded && directionVector.sqrMagnitude > 0.01f)
			{
				// Only the yaw of the direction is used so the character never tilts.
				directionVector = Quaternion.LookRotation(directionVector).eulerAngles;
				directionVector.x = 0;
				directionVector.z = 0;

				iTween.RotateUpdate(Controller.gameObject, directionVector, currentRotateSpeed * Time.deltaTime);
			}
		}

		public override void StopMovement()
		{
			currentPath = null;
			endOfPathPosition = Vector3.zero;
			isMoving = false;
		}

		public override void PushUp(float force)
		{
			moveDirection.y = force;
		}

		public override IEnumerator PoseForPicture()
		{
			Controller.Animator.SetBool(AnimatorTakePictureProperty, true);
			yield return null; // Needed to wait a frame.

			while (Controller.Animator.IsInTransition(0))
				yield return null; // We have to wait untill we are done with the transition so we can jump to standing.

			// Skip the transition to taking a photo and start in standing.
			Controller.Animator.Play(AnimatorStandingProperty, -1, 0f);

			// The transition finished and we need to be set back to normal.
			Controller.Animator.SetBool(AnimatorTakePictureProperty, false);
		}

		public override void PlayCheerAnimation()
		{
			Controller.StartCoroutine(DoPlayCheerAnimation());
		}

		private IEnumerator DoPlayCheerAnimation()
		{
			PlayerTurnHead turnHead = Controller.GetComponent<PlayerTurnHead>();
			turnHead.enabled = false; // Have to do this else the lookat goes crazy

			Controller.Animator.SetTrigger(AnimatorCheerProperty);

			yield return null; // Needed to wait a frame.

			while (Controller.Animator.IsInTransition(0))
				yield return null; // Wait until the cheer state is the current state.

			// Wait till the animation is about to finish.
			float animLength = Controller.Animator.GetCurrentAnimatorStateInfo(0).length;
			yield return new WaitForSeconds(animLength);

			turnHead.enabled = true;
		}

		private void OnControllerColliderHit(ControllerColliderHit hit)
		{
			Rigidbody body = hit.collider.attachedRigidbody;

			if (body != null)
			{
				moveDirection.x = 0;
				moveDirection.z = 0;

				if (body.isKinematic)
					return;

				// We can hit any body. 
				// We dont want to push objects down. 
				if (hit.moveDirection.y < -.3f)
					return;

				//effect for hitting a rigidbody
				Vector3 pushDir = new Vector3(hit.moveDirection.x, 0f, hit.moveDirection.z);
				body.velocity = pushDir * slidePushPower;
			}
			else
			{
				//characters will slide somewhat so you dont get stuck as easily.
				Vector3 forward = Controller.transform.TransformDirection(Vector3.forward);
				float angleFromForward = Vector3.Angle(hit.normal, forward);

				// Over 145 degrees means a nearly head-on hit, so the character is pushed away
				// along the flattened normal.
				if (angleFromForward > 145f)
				{
					Vector3 dir = hit.normal;
					dir.y = 0;
					dir = dir.normalized;
					moveDirection = dir;
				}
				else
				{
					moveDirection.x = 0;
					moveDirection.z = 0;
				}
			}
		}

		protected bool FindNewTarget()
		{
			if (MonoSingleton<UIController>.Instance.IsMouseOverGUI)
				return false;

			RaycastHit hit;
			Ray screenRay = MonoSingleton<GameController>.Instance.PlayerCamera.ScreenPointToRay(Input.mousePosition);

			// Check if the ray targetted something
			if (Physics.Raycast(screenRay, out hit, 100f, pickMask) && hit.transform && 
				hit.transform != Controller.transform && (1 << hit.transform.gameObject.layer & ignoreMask) == 0)
			{
				// If hit something, then try to see you can traverse the points
				// and then detect your feet on the ground
				if (Physics.Raycast(hit.point + Vector3.up * 0.01f, Vector3.down, out hit, 100f, pickMask) && hit.transform && 
					hit.transform != Controller.transform && (1 << hit.transform.gameObject.layer & ignoreMask) == 0)
				{
					StartPath(hit.point);

					return true;
				}
			}

			return false;
		}

		protected void StartPath(Vector3 position)
		{
			// Targets within 0.5 units on the ground plane (0.25 squared) start no path.
			if (FlatSqrDistance(Controller.transform.position, position) > minimumPathTargetDetla)
			{
				currentPath = Controller.Seeker.StartPath(Controller.transform.position, position, OnPathFound);
			}
		}

		public override void WalkTo(Vector3 position)
		{
			requestedWalktoTarget = position;
		}

		private void OnPathFound(Path path)
		{
			// Need to check if we didnt receive an old run or error result
			if (path.error == false)
			{
				currentPath = path;
				// A non-zero end point marks that a path is active.
				endOfPathPosition = currentPath.vectorPath[currentPath.vectorPath.Count - 1];
				pathNodeIndex = 0;
			}
		}

		private static float FlatSqrDistance(Vector3 a, Vector3 b)
		{
			float dx = a.x - b.x;
			float dz = a.z - b.z;
			return dx * dx + dz * dz;
		}
	}
}
