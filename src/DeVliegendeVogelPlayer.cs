/*
 * Moves the bird through a side-scrolling run in one of four modes: an automatic sine-wave glide,
 * player control where holding the left mouse button climbs and releasing it falls, a scripted
 * landing, and death. Update dispatches on the mode each frame, then syncs the animator's Flying
 * flag and the rain particles to the vertical speed. Reset starts the glide, StartFlying hands
 * over control, and StartLanding ends by calling controller.PlayerReachedEnd. Firing goes through
 * the TryToFire message, so the right mouse button and UI buttons share one path, and collisions
 * report death to the controller.
 */
using UnityEngine;
using System.Collections;
using Lornevel;

public class DeVliegendeVogelPlayer : MonoBehaviour
{
    public enum FlyingType
    {
        FlyingForward,
        PlayerInControl,
        Custom,
        Dead
    }

    /// <summary>
    /// Grows only by the horizontal step taken under player control while recording is on; Reset
    /// and StartRecordingDistance set it back to zero.
    /// </summary>
    public float DistancePassed { get; private set; }
    private FlyingType CurrentFlyingType { get; set; }
    public bool PlayerIsInControl { get { return CurrentFlyingType == FlyingType.PlayerInControl; } }

    public Rigidbody2D rigidbodyPigeon;
    public BoxCollider2D colliderPigeon;
    public DeVliegendeVogelController controller;
    public Transform imagePigeon;
    public DeVliegendeVogelProjectile projectile;
    /// <summary>
    /// Scales Time.time inside the glide's sine, so with 5 one up-and-down cycle takes 2π/5, about
    /// 1.26 seconds.
    /// </summary>
    public float flyingForwardPeriodMultiplier = 5.0f;

    private bool _recordDistance;
    private bool _isFiring;
    private bool _isReloadingFire;
    private bool _hasHitBottom;

    public ParticleSystem particles;
    public Animator animator;
    private bool _currentlyFlying;

    private static readonly float maxVerticalSpeed = 7.5f;
    private static readonly float horizontalSpeed = 5f;

    private static readonly float _speedWhileFiring = 2.5f;
    private static readonly float _fireTime = 0.7f; 
    private static readonly float _fireReloadTime = 1.5f;

    private static readonly float acceleration = 10f;
    private static readonly float angleMultiplier = 0.5f;
    /// <summary>
    /// Shared by player control, landing and particle emission; both movement paths clamp it to
    /// ±7.5, and player control forces it to 0 while firing.
    /// </summary>
    private float _verticalSpeed;

    //flying forward
    private static readonly float FlyingForwardSize = 0.33f;
    private static readonly float FlyingForwardHeight = 0f;

    //landing
    private static readonly float timeToDeaccelerateAtEnd = 1.0f;

    //rain
    private static readonly float particleEmmisionRateMin = 0.25f;
    private static readonly float particleEmmisionRateMax = 2f;
    private static readonly float particleMinScale = 0.2f;
    private static readonly float particleMaxScale = 0.3f;

    private void Awake()
    {
        Messenger.AddListener(DeVliegendeVogelMessages.TryToFire, TryToFire);
    }

    public void Reset()
    {
        CurrentFlyingType = FlyingType.FlyingForward;

        _recordDistance = false;
        DistancePassed = 0.0f;

        // Copies the animator's current flag so HandlingAnimation only calls SetBool when the
        // wanted state really differs.
        _currentlyFlying = animator.GetBool("Flying");

        StartCoroutine(ActivateParticles());
    }

    public void StartFlying()
    {
        CurrentFlyingType = FlyingType.PlayerInControl;
    }

    public void StartRecordingDistance()
    {
        _recordDistance = true;
        DistancePassed = 0.0f;
    }

    public void StartLanding(Vector3 goal, AnimationCurve landingCurve)
    {
        CurrentFlyingType = FlyingType.Custom;
        StartCoroutine(Landing(goal, landingCurve));
    }

    private IEnumerator Landing(Vector3 goal, AnimationCurve landingCurve)
    {
        Vector3 startPosBeforeLanding = transform.position;
        float expectedHeightWithNormalFlying = transform.position.y;

        // Example: 10 units to the goal at speed 5 gives a landing of 2 seconds, which is
        // broadcast so listeners can time themselves to it.
        float distance = Mathf.Abs(goal.x - transform.position.x);
        float heightDelta = transform.position.y - goal.y;
        float doneDistance = 0.0f;
        float totalLandingTime = distance / horizontalSpeed;

        Messenger.Broadcast(DeVliegendeVogelMessages.LandingStarted, totalLandingTime);

        // A zero distance skips this loop entirely, so t is never computed as 0/0.
        while (doneDistance < distance)
        {
            doneDistance += horizontalSpeed * Time.deltaTime;
            _verticalSpeed -= acceleration * Time.deltaTime;
            _verticalSpeed = Mathf.Clamp(_verticalSpeed, -maxVerticalSpeed, maxVerticalSpeed);

            Vector3 pos = transform.position;
            expectedHeightWithNormalFlying += _verticalSpeed * Time.deltaTime;
            // The free-flight height keeps falling under gravity but is held at or above goal.y.
            expectedHeightWithNormalFlying = Mathf.Max(expectedHeightWithNormalFlying, goal.y);
            float t = doneDistance / distance;
            float expectedHeightWithLanding = goal.y + (heightDelta * landingCurve.Evaluate(t));

            Vector3 newPos = startPosBeforeLanding;
            newPos.x += Mathf.Min(doneDistance, distance);
            // t runs from 0 to 1 with the distance covered, so the path starts on free flight and
            // ends on the landing curve; halfway, y is the average of the two heights.
            newPos.y = Mathf.Lerp(expectedHeightWithNormalFlying, expectedHeightWithLanding, t);
            transform.position = newPos;

            SetRotation((newPos - pos));
            yield return null;
        }

        float passedTime = 0.0f;
        // Speed eases linearly from 5 to 0 over one second, carrying the bird about 2.5 units
        // further while it stays level.
        while (passedTime < timeToDeaccelerateAtEnd)
        {
            passedTime += Time.deltaTime;
            float currentHorizontalSpeed = Mathf.Lerp(horizontalSpeed, 0, passedTime / timeToDeaccelerateAtEnd);
            transform.Translate(currentHorizontalSpeed * Time.deltaTime, 0, 0);
            SetRotation(Vector2.right);
            yield return null;
        }

        controller.PlayerReachedEnd();
    }

    private void Update()
    {
        switch (CurrentFlyingType)
        {
            case FlyingType.FlyingForward:
                FlyingForward();
                break;
            case FlyingType.PlayerInControl:
                PlayerControl();
                break;
            case FlyingType.Dead:
                break;
            case FlyingType.Custom:
                break;
            default:
                // All four modes are handled above, so this only catches an enum value outside
                // them.
                throw new System.ArgumentOutOfRangeException();
        }

        HandlingAnimation();
        UpdateEmission();
    }

    private void FlyingForward()
    {
        Vector3 scrPos = transform.position;

        Vector2 screenPosition = new Vector2(scrPos.x, scrPos.y);
        Vector2 newPosition = screenPosition;

        newPosition.x += horizontalSpeed * Time.deltaTime;
        // y is assigned rather than added to, so the bird bobs ±0.33 around height 0 wherever it
        // was before.
        newPosition.y = Mathf.Sin(Time.time * flyingForwardPeriodMultiplier) * FlyingForwardSize + FlyingForwardHeight;
        transform.position = newPosition;

        SetRotation(newPosition - screenPosition);
    }

    private void PlayerControl()
    {
        bool pressingButton = Input.GetMouseButton(0);

        if (pressingButton)
            _verticalSpeed += acceleration * Time.deltaTime;
        else
            _verticalSpeed -= acceleration * Time.deltaTime;

        if (Input.GetMouseButtonDown(1))
        {
            Messenger.Broadcast(DeVliegendeVogelMessages.TryToFire);
        }

        // While a shot is pending the bird neither climbs nor falls and moves at half speed (2.5
        // instead of 5).
        _verticalSpeed = _isFiring ? 0 : Mathf.Clamp(_verticalSpeed, -maxVerticalSpeed, maxVerticalSpeed);

        Vector3 scrPos = transform.position;
        Vector2 screenPosition = new Vector2(scrPos.x, scrPos.y);
        Vector2 newPosition = screenPosition;

        newPosition.y += _verticalSpeed * Time.deltaTime;

        float deltaX = (_isFiring ? _speedWhileFiring : horizontalSpeed) * Time.deltaTime;
        newPosition.x += deltaX;

        if (_recordDistance)
        {
            DistancePassed += deltaX;
        }

        // Bounds are applied before the position is written, so the bird never appears outside
        // them for a frame.
        InteractionWithBounds(ref newPosition);
        transform.position = newPosition;

        SetRotation(newPosition - screenPosition);
    }

    private void TryToFire()
    {
        // _isReloadingFire blocks new shots until DoFire has waited out the reload.
        if (controller.CanShootProjectiles && !_isReloadingFire)
        {
            // _isFiring is cleared once DoFire spawns the projectile; _isReloadingFire stays set
            // for 0.8 seconds more.
            _isFiring = _isReloadingFire = true;

            animator.SetTrigger("Fire");
        }
    }

    private void Fire()
    {
        StartCoroutine(DoFire());
    }

    private IEnumerator DoFire()
    {
        Instantiate(projectile, transform.position, Quaternion.identity);
        Messenger.Broadcast(DeVliegendeVogelMessages.ProjectileFired);

        _isFiring = false;

        // 1.5 − 0.7 = 0.8 seconds, which with the 0.7 firing window makes the full 1.5-second
        // reload.
        yield return new WaitForSeconds(_fireReloadTime - _fireTime);

        _isReloadingFire = false;
    }

    private void SetRotation(Vector2 direction)
    {
        // The tilt is half the movement angle: moving at 45° tilts the bird 22.5°, and a zero
        // direction gives Atan2(0,0) = 0, so the bird sits level.
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        angle *= angleMultiplier;
        transform.rotation = Quaternion.Euler(0, 0, angle);
    }

    private void InteractionWithBounds(ref Vector2 pos)
    {
        _hasHitBottom = false;

        // x is the bottom and y the top of the flying area, shifted and shrunk so the collider's
        // edges stay inside; bounds (−4, 4) with offset 0.2 and height 1 give −3.7 to 3.3.
        Vector2 newBoundsHeight = controller.boundsHeight;
        newBoundsHeight.x -= colliderPigeon.offset.y;
        newBoundsHeight.y -= colliderPigeon.offset.y;

        var ySize = colliderPigeon.size.y * 0.5f;
        newBoundsHeight.x += ySize;
        newBoundsHeight.y -= ySize;

        if (pos.y < newBoundsHeight.x)
        {
            pos.y = newBoundsHeight.x;
            // At the floor any downward speed is dropped, so releasing the button there does not
            // build up hidden fall speed.
            _verticalSpeed = Mathf.Max(0f, _verticalSpeed);
            _hasHitBottom = true;
        }
        else if (pos.y > newBoundsHeight.y)
        {
            pos.y = newBoundsHeight.y;
            _verticalSpeed = Mathf.Min(0f, _verticalSpeed);
        }
    }

    private void PlayerDied()
    {
        // Only a bird under player control can die, so further collisions while dead, gliding or
        // landing change nothing.
        if (CurrentFlyingType == FlyingType.PlayerInControl)
        {
            Messenger.Broadcast(DeVliegendeVogelMessages.Crashed);

            CurrentFlyingType = FlyingType.Dead;
            controller.PlayerDied();

            var emission = particles.emission;
            emission.enabled = false;
        }
    }

    private void HandlingAnimation()
    {
        bool shouldFly;
        switch (CurrentFlyingType)
        {
            case FlyingType.FlyingForward:
                shouldFly = true;
                break;
            case FlyingType.PlayerInControl:
                // Resting on the floor counts as flying, so the flying animation keeps playing
                // there.
                shouldFly = Input.GetMouseButton(0) || _hasHitBottom;
                break;
            case FlyingType.Custom:
                shouldFly = false;
                break;
            case FlyingType.Dead:
                shouldFly = false;
                break;
            default:
                throw new System.ArgumentOutOfRangeException();
        }

        if(shouldFly!= _currentlyFlying)
        {
            _currentlyFlying = shouldFly;
            animator.SetBool("Flying", _currentlyFlying);
        }
    }

    private IEnumerator ActivateParticles()
    {
        // Waits one frame before enabling emission.
        yield return null;
        var emission = particles.emission;
        emission.enabled = true;
    }

    private void UpdateEmission()
    {
        // Maps vertical speed −7.5..7.5 to 0..1; at speed 0 this is 0.5, giving a rate of 1.125
        // and a size of 0.2 + 0.1 × 0.75 = 0.275.
        float yNorm = (_verticalSpeed + maxVerticalSpeed)/(maxVerticalSpeed*2f);
        var emission = particles.emission;
        float rateOverTime = Mathf.Lerp(particleEmmisionRateMin, particleEmmisionRateMax, yNorm);
        emission.rateOverTime = new ParticleSystem.MinMaxCurve(rateOverTime);

        var main = particles.main;
        // 1 − (1 − y)² eases out, so size rises quickly at low speeds and flattens near the top.
        main.startSize = Mathf.Lerp(particleMinScale, particleMaxScale, 1 - (1 - yNorm) * (1 - yNorm));
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        // Touching a projectile is harmless; anything else kills, and a breakable object is broken
        // at the bird's position first.
        if (other.gameObject.GetComponent<DeVliegendeVogelProjectile>() == null)
        {
            var breakable = other.collider.GetComponent<DeVliegendeVogelBreakable>();
            if (breakable != null)
            {
                breakable.Break(transform.position);
            }

            PlayerDied();
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Pickups only count while the player is in control.
        if (CurrentFlyingType == FlyingType.PlayerInControl)
        {
            var pickup = other.gameObject.GetComponent<DeVliegendeVogelPickup>();
            if (pickup != null)
            {
                pickup.PickedUp();
            }
        }
    }

    private void OnDestroy()
    {
        // Pairs with the listener added in Awake, so a destroyed bird no longer receives
        // TryToFire.
        Messenger.RemoveListener(DeVliegendeVogelMessages.TryToFire, TryToFire);
    }
}
