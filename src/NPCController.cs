using UnityEngine;
using System;
using System.Collections;
using System.Linq;
using Pathfinding;

/// <summary>
/// Controls NPC movement AND PATHFINDING
/// </summary>
[RequireComponent (typeof(CharacterController))]
[RequireComponent (typeof(Seeker))]
[RequireComponent (typeof(SimpleSmoothModifier))]
public class NPCController : MonoBehaviour
{
	/// <summary>
	/// Must match the name of an Int parameter on the animator; idle switching is skipped entirely
	/// when no such parameter exists.
	/// </summary>
	private static readonly string idleAnimatorParameterName = "Idle";
    /// <summary>
    /// Horizontal distance in world units at which a waypoint counts as reached; also used to match
    /// a waypoint of the old path against the new one.
    /// </summary>
    public static readonly float nextWaypointTreshold = 0.5f;
    /// <summary>
    /// Targets closer than this are treated as already reached and trigger OnStoppedMoving without
    /// any path search.
    /// </summary>
    private static readonly float minTargetDelta = 0.5f;
    private static readonly float animationWalkSpeed = 0.5f;
    private static readonly float animationRunSpeed = 1.0f;
    /// <summary>
    /// Seconds between random idle animation changes, drawn anew each time from this range.
    /// </summary>
    private static readonly float minIdleUpdateTime = 8.0f;
    private static readonly float maxIdleUpdateTime = 14.0f;
    private static readonly float alignTime = 1.0f;
    /// <summary>
    /// Yaw difference in degrees below which DoAlignRotate stops; small enough that the loop can
    /// run many frames.
    /// </summary>
    private static readonly float alignRotateTreshold = 0.01f;
	
	[Serializable]
	public class NpcAnimationMapping
	{
		[Serializable]
		public class TriggerMap
		{
			public string trigger;
			public string stateName;
		}
		public string baseStateName;
		public TriggerMap[] triggerMaps;
	}
	private Animator anim;
    private CharacterController characterController;
    private Vector3 moveDirection = Vector3.zero;
    /// <summary>
    /// Cached once in Awake so FixedUpdate can look for the idle parameter without querying the
    /// animator each step.
    /// </summary>
    private readonly System.Collections.Generic.List<AnimatorControllerParameter> _animParams = new System.Collections.Generic.List<AnimatorControllerParameter>();
    public float gravity = 20;
    public float rotateSpeed = 40;
    public float walkSpeed = 2;
    public float runSpeed = 4;

    public float pushPower = 2.0f;

    /// <summary>
    /// Seeker used for path finding
    /// </summary>
    private Seeker seeker;
    /// <summary>
    /// Path found for the last movement operation
    /// </summary>
    private Path path;

    private AudioSource audioSource;
    private SoundEffect soundEffect;

    /// <summary>
    /// Current waypoint on the path found
    /// </summary>
    private int currentWaypoint;

    public bool continueOnOverlappingPaths = false;
	
    private Vector3 directionVector;
    private bool isMoving;
    private bool isObstructed;
	/// <summary>
	/// Set when a search is started; results arriving after Stop or without a pending request are
	/// ignored.
	/// </summary>
	private bool expectingNewPath;
	/// <summary>
	/// When set and an animator exists, horizontal motion is left to the animation and only gravity
	/// is applied here.
	/// </summary>
	public bool movesByAnimation;
	private float nextIdleUpdate;
	/// <summary>
	/// Exclusive upper bound for the random idle index, so 3 gives indices 0 to 2.
	/// </summary>
	public int nbIdleAnimations = 3;
	public NpcAnimationMapping animationMapping;
	
	public bool IsIdle { get { return !isMoving; } }
	public Path CurrentPath { get { return path; } }
	public int CurrentPathPoint { get { return currentWaypoint; } }
	public bool Running { get; set; }
	public bool Suspended { get; set; }
	public float Speed { get { return moveDirection.magnitude; } }
	public Vector3 MoveDirection { get { return moveDirection; } }
    public SoundEffect SoundEffect
    {
        get
        {
            GenerateAudioSourceIfNeeded();
            return soundEffect;
        }
    }
    public AudioSource AudioSource
    {
        get
        {
            GenerateAudioSourceIfNeeded();
            return audioSource;
        }
    }

    void Awake ()
	{
        this.characterController = gameObject.GetComponent<CharacterController>();
        this.anim = gameObject.GetComponentInChildren<Animator>();
        if (anim != null)
        {
            for (int i = 0; i < anim.parameterCount; i++)
            {
                _animParams.Add(anim.GetParameter(i));
            }
        }
		// Seeker, CharacterController and SimpleSmoothModifier are guaranteed by RequireComponent,
		// though Move still handles a missing controller.
		seeker = gameObject.GetComponent<Seeker>();
		// Make it accurate for NPCs
		// Using a smooth modifier means NPCs will never reach the end point, so in order for them to still reach the end point, 
		// it is neccessary to make them search for the closest node to the end point in stead of the true end point.
		seeker.startEndModifier.exactEndPoint = StartEndModifier.Exactness.ClosestOnNode;
		SimpleSmoothModifier smoothMod = GetComponent<SimpleSmoothModifier>();
		if (smoothMod != null)
		{
			// Two smoothing passes with segments of at most 0.25 units; longer segments would make
			// waypoint steps coarser than the 0.5 reach threshold.
			smoothMod.iterations = 2;
			smoothMod.maxSegmentLength = 0.25f;
		}
	}

    // Provide a default audiosource if we need one (basically for automated footsteps)
    // Instantiates a sourceless soundeffect
    public AudioSource GenerateAudioSourceIfNeeded()
    {
        // Called from both property getters, so it must be idempotent for the AudioSource.
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
            audioSource.rolloffMode = AudioRolloffMode.Linear;
            audioSource.maxDistance = 10;
            audioSource.minDistance = 0;
            audioSource.playOnAwake = false;
            audioSource.spatialBlend = 1.0f;
        }

        if (soundEffect == null)
        {
            soundEffect = gameObject.AddComponent<SoundEffect>();
			// Runs only when the SoundEffect is created, so the source is handed over once.
			soundEffect.AddSource(audioSource);
        }

        return audioSource;
    }
	
	private void DoWalkTo (Vector3 pos)
	{
		// Distance check not necessary but saves performance
		if (Vector3.Distance(transform.position, pos) > minTargetDelta)
		{
			expectingNewPath = true;
			// The callback fires later; until then the NPC keeps following its previous path.
			seeker.StartPath (transform.position, pos, OnPathComplete);
		}
		else
		{
			gameObject.SendMessage ("OnStoppedMoving", SendMessageOptions.DontRequireReceiver);
		}
	}

	void OnPathComplete (Path newPath)
	{
		if (!expectingNewPath)
		{
			return;
		}
		expectingNewPath = false;

		if (!newPath.error)
		{
			// Make sure that waypoint 0 is not the waypoint we are on now, so we will recalculate the path from this position, instead of going backwards
			int oldWaypoint = currentWaypoint;
			currentWaypoint = 1;
			// Tries to resume on the new path at the point matching the old current waypoint, so
			// the NPC does not turn back when paths overlap.
			if (continueOnOverlappingPaths && path != null && oldWaypoint < path.vectorPath.Count)
			{
				for (int i = 0; i < newPath.vectorPath.Count; i++)
				{
					// The old path is indexed with the waypoint it was following.
					if (Vector3.Distance (path.vectorPath [oldWaypoint], newPath.vectorPath [i]) <= nextWaypointTreshold)
					{
						currentWaypoint = i;
						break;
					}
				}
			}
			// Stop searching for the old path (optimalization)
			if (path != null)
			{ 
				path.Release(gameObject);
			}

			path = newPath;
			// The claim keeps the path from being pooled while followed; every Claim must be
			// matched by a Release in Stop or on replacement.
			path.Claim(gameObject);
		}

		// Sent even when the search failed, so listeners must check CurrentPath themselves.
		gameObject.SendMessage ("OnPathSearchComplete", SendMessageOptions.DontRequireReceiver);
	}

    /// <summary>
    /// Walk to the specified position
    /// </summary>
    /// <param name="pos">Target position</param>
    public void WalkTo(Vector3 pos)
    {
        DoWalkTo(pos);
    }

    public void WalkOnPath(Path p)
    {
        // Any previous path is replaced without being released.
        this.path = p;
        path.Claim(gameObject);
        currentWaypoint = 1;
    }

    /// <summary>
    /// Search the given path and walk on it once found
    /// </summary>
    /// <param name="newPath">Path to search</param>
    public void FindAndWalkOnPath(Path newPath)
    {
		expectingNewPath = true;
        seeker.StartPath(newPath, OnPathComplete);
    }

	/// <summary>
	/// Simple FixedUpdate loop for working the moving player
	/// </summary>
	public void FixedUpdate ()
	{
        if (Suspended)
        {
            return;
        }

		Vector3 directionVector = Vector3.zero;
		
		bool previouslyMoving = isMoving;
		isMoving = false;

		float currentRotSpeed = rotateSpeed;
		// Once currentWaypoint passes the last point this block is skipped, isMoving stays false,
		// and the stop logic below runs.
		if (path != null && currentWaypoint < path.vectorPath.Count)
		{
			// always move in the direction of the current waypoint
			if (currentWaypoint < path.vectorPath.Count)
			{
                this.directionVector = path.vectorPath[currentWaypoint] - transform.position;
                this.directionVector.y = 0;
				directionVector = this.directionVector;
				isMoving = true;
				
				// Once we're near the waypoint advance to the next, Vec2 disregards height offset
				if (Vector3.Distance( transform.position -(Vector3.up *transform.position.y), path.vectorPath[currentWaypoint] -(Vector3.up * path.vectorPath[currentWaypoint].y) ) < nextWaypointTreshold) 
				{
                    // Only one waypoint is advanced per step, even if several lie within the
                    // threshold.
                    currentWaypoint++;
					
					// Close to end of path, time to look at a direction!
                    if (currentWaypoint == path.vectorPath.Count - 1)
                    {
                        gameObject.SendMessage("OnAlmostEndOfPath", SendMessageOptions.DontRequireReceiver);
                    }
				}
            }
			else
			{
				// End of path
				Stop();
			}
		}
		
        // Gravity accumulates in moveDirection.y while airborne and is reset once grounded; the
        // CharacterController stops the fall.
        if (characterController != null && characterController.isGrounded)
        {
            moveDirection.y = 0;
        }
        moveDirection.y -= gravity * Time.deltaTime;
		
		// erase x & z movement if blocked (e.g. in the air or by a wall)
		bool isBlocked = isObstructed;
		isObstructed = false;
		if (isMoving)
		{
			if (!movesByAnimation || anim == null)
			{
				Vector3 moveDir = isBlocked ? Vector3.zero : directionVector.normalized;
				// Speed is multiplied by deltaTime here because the vector is passed straight to
				// CharacterController.Move as a displacement, e.g. walkSpeed 2 at 0.02 s gives
				// 0.04 units.
				moveDirection.x = moveDir.x * (Running ? runSpeed : walkSpeed) * Time.deltaTime;
				moveDirection.z = moveDir.z * (Running ? runSpeed : walkSpeed) * Time.deltaTime;
			}
			if (anim != null)
			{
				anim.SetFloat("Speed", Running ? animationRunSpeed : animationWalkSpeed);
			}
		}
		else // not moving
		{
			if (anim != null)
			{
				anim.SetFloat("Speed", 0);
			}
			float curTime = Time.time;
			// Recomputed every non-moving step by a linear scan of the cached parameters.
			bool hasIdleParam = anim != null && _animParams.Any(param => param.type == AnimatorControllerParameterType.Int && param.name == idleAnimatorParameterName);
			if (previouslyMoving)
			{
				// The first still step after movement releases the path and resets idle to 0,
				// delaying the next random idle by 8 to 14 seconds.
				Stop();
				gameObject.SendMessage ("OnStoppedMoving", SendMessageOptions.DontRequireReceiver);
				if (hasIdleParam)
				{
					anim.SetInteger (idleAnimatorParameterName, 0);
					nextIdleUpdate = curTime + UnityEngine.Random.Range (minIdleUpdateTime, maxIdleUpdateTime);
				}
			}
			else if (hasIdleParam && curTime > nextIdleUpdate)
			{
				anim.SetInteger (idleAnimatorParameterName, UnityEngine.Random.Range (0, nbIdleAnimations));
				nextIdleUpdate = curTime + UnityEngine.Random.Range (minIdleUpdateTime, maxIdleUpdateTime);
			}
		}
		
		Move (moveDirection);
		if (directionVector != Vector3.zero)
        {
            // Get the left-right rotation
            directionVector = Quaternion.LookRotation(directionVector).eulerAngles;
            directionVector.x = 0;
            directionVector.z = 0;

            // rotate the player to the direction
            iTween.RotateUpdate (gameObject, directionVector, currentRotSpeed * Time.deltaTime);
        }
	}

    private void Move(Vector3 move)
    {
        if (characterController != null)
        {
            characterController.Move(move);
        }
        else
        {
            // Without a controller gravity is dropped and only horizontal movement is applied.
            move.y = 0;
            if (move.sqrMagnitude > 0)
            {
                transform.position += move;
            }
        }
    }

    /// <summary>
    /// Stop moving along the path
    /// </summary>
    public void Stop()
    {
        if (path != null)
        {
            path.Release(gameObject);
            path = null;
        }
		expectingNewPath = false;
		// stop moving player
		moveDirection.x = 0;
		moveDirection.z = 0;
		directionVector = Vector3.zero;
		isMoving = false;
	}

    /// <summary>
    /// Shove all objects we collide with
    /// </summary>
    /// <param name="hit"></param>
    void OnControllerColliderHit( ControllerColliderHit hit  )
    {
        Rigidbody body = hit.collider.attachedRigidbody;

        // no rigidbody
        if (body == null || body.isKinematic)
        {
            return;
        }
 
        // We dont want to push objects below us
        if (hit.moveDirection.y < -0.3f)
        {
            return;
        }
        
        Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
        
        // Apply the push
        body.velocity = pushDir * pushPower;
    }

    /// <summary>
    /// Called when colliding every step.
    /// When blocked moving, the velocity is erased.
    /// </summary>
    /// <param name="collision"></param>
    void OnCollisionStay(Collision collision)
    {
        for (int i = 0; i < collision.contacts.Length; i++)
        {
            // A contact normal pointing downward blocks horizontal movement for the next
            // FixedUpdate.
            if (collision.contacts[i].normal.y < 0)
	        {
		        isObstructed = true;
	            break;
	        }
        }
    }

    /// <summary>
    /// Start Aligning the NPC with the target transform
    /// </summary>
    /// <param name="t"></param>
    public void AlignWithTransform(Transform t)
    {
        // Both coroutines run at once and each ends as soon as the NPC starts moving along a path.
        StartCoroutine(DoAlignPosition(t));
        StartCoroutine(DoAlignRotate(t));
    }

    /// <summary>
    /// Align the NPC with the transform
    /// </summary>
    /// <param name="t"></param>
    /// <returns></returns>
    private IEnumerator DoAlignPosition(Transform t)
    {
        Vector3 target = new Vector3(t.position.x, transform.position.y, t.position.z);
        float speed = Running ? runSpeed : walkSpeed;
        while (!isMoving)
        {
            // When within one frame's step the remaining distance is moved exactly, so there is no
            // overshoot.
            if (Vector3.Distance(target, this.transform.position) <= speed * Time.deltaTime) // This is the final movement step
            {
                this.Move((target - this.transform.position).normalized * Vector3.Distance(target, this.transform.position));
                break;
            }
            else
            {
                this.Move((target - this.transform.position).normalized * (speed * Time.deltaTime));
                yield return null;
            }
        }
    }

    /// <summary>
    /// Align the NPC with the transform by rotating
    /// </summary>
    /// <param name="t"></param>
    /// <returns></returns>
    private IEnumerator DoAlignRotate(Transform t)
    {
        while (!isMoving)
        {
            // Get the left-right rotation
            Vector3 targetDirection = Quaternion.LookRotation(t.forward).eulerAngles;
            targetDirection.x = 0;
            targetDirection.z = 0;

            // Compares the shortest yaw difference, so angles near 0 and 360 match when nearly
            // aligned.
            if (Mathf.Abs(Mathf.DeltaAngle(targetDirection.y, Quaternion.LookRotation(this.transform.forward).eulerAngles.y)) < alignRotateTreshold)
            {
                break;
            }

            // rotate the player to the direction
            iTween.RotateUpdate(this.gameObject, targetDirection, alignTime);
            yield return null;
        }
    }
	
	public void RotateTowardPlayer()
	{
		Vector3 targPos = GameController.Instance.PlayerController.transform.position;
		
		Vector3 playerDirection = targPos - transform.position;
		Vector3 result = Quaternion.LookRotation(playerDirection).eulerAngles;
		result.x = 0;
		// Adds 45 degrees converted to radians, about 0.785, to a yaw that is expressed in
		// degrees.
		result.y += (45.0f*Mathf.Deg2Rad);
		result.z = 0;
		
		iTween.RotateTo(gameObject, iTween.Hash(iTweenX.rotation, result, iTweenX.time, alignTime));
	}
	
	public void TriggerAnimation (string trigger, Action<GameObject> animationDoneCallback)
	{
		StartCoroutine(DoTriggerAnimation(trigger, animationDoneCallback));
	}
	
	public IEnumerator DoTriggerAnimation (string trigger, Action<GameObject> animationDoneCallback)
	{
		if (anim == null)
        {
            Debug.LogWarning("No animatator found on npc to trigger '" + trigger + "'", gameObject);
			yield break;
		}
		
		anim.SetTrigger(trigger);
        // Requires animationMapping and its triggerMaps to be set; triggers without a mapping
        // complete immediately.
        var map = animationMapping.triggerMaps.FirstOrDefault(m => m.trigger == trigger);
		if (map == null)
		{
			if (animationDoneCallback != null)
			{
				animationDoneCallback(gameObject);
			}
			yield break;
		}
		
		// Waits until layer 0 is transitioning from the mapped state into the base state; if that
		// transition never happens the callback never fires.
		while (true)
		{
			yield return null;

			if (!anim.IsInTransition(0))
			{
				continue;
			}

			var curState = anim.GetCurrentAnimatorStateInfo(0);
				if (!curState.IsName(map.stateName))
			{
				continue;
			}

			var nextState = anim.GetNextAnimatorStateInfo(0);
			if (!nextState.IsName(animationMapping.baseStateName))
			{
				continue;
			}
			break;
		}
		
		if (animationDoneCallback != null)
		{
			animationDoneCallback(gameObject);
		}
	}
}
