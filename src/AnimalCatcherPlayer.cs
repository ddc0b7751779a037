/*
 * Moves a player through a grid of crossroads that link to their Up, Right, Down and Left
 * neighbours. Update turns keyboard axes or a held mouse button into a wanted direction.
 * FixedUpdate moves the player toward the target crossroad, picks the next target on arrival, and
 * lays caught animals out along a trail of past points held newest first. Being hit by a mouse
 * releases all animals, costs a life, and starts a coroutine that freezes the player and then
 * makes the sprite flicker. ControlActive gates both loops, and gameSystem must be assigned before
 * Start because spawn placement reads it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lornevel;
using UnityEngine;

#pragma warning disable 0618

public class AnimalCatcherPlayer : MonoBehaviour
{
    [SerializeField] private SpriteRenderer _spriteRenderer;

    [SerializeField] private float _speed = 1;

    /// <summary>
    /// Spacing between followers along the trail: an animal with n animals in front keeps 0.75 * (n
    /// + 1), so the third animal keeps 2.25.
    /// </summary>
    private static readonly float distanceToKeepForAnimals = 0.75f;

    /// <summary>
    /// Tolerance used in two places: IsBetweenTwoPoints treats two points as lying on one axis
    /// within it, and PlaceAnimal uses it to decide whether the player has moved away from the last
    /// trail point.
    /// </summary>
    private static readonly float rangeForCrossRoads = 0.1f;

    /// <summary>
    /// Seconds between visibility toggles while stunned.
    /// </summary>
    private static readonly float flickeringInterval = 0.2f;

    /// <summary>
    /// The first 1.5 seconds of the InvincibleTime window freeze movement; for the rest of the
    /// window the player moves but still ignores hits.
    /// </summary>
    public static readonly float StunnedLength = 1.5f;

    public bool ControlActive;

    /// <summary>
    /// While true, MoveToWantedCrossRoad stays at the crossroad and any open direction from input
    /// starts movement; a direction equal to the current one is accepted only in this state.
    /// </summary>
    private bool _standingStillAtCrossRoad = true;

    public AnimalCatcherGameSystem gameSystem;

    /// <summary>
    /// An axis must pass 0.9 in magnitude to count, so a partly tilted analogue stick is ignored.
    /// </summary>
    private static readonly float minimumValueForDirectionRegister = 0.9f;

    /// <summary>
    /// The mouse writes ±1 into an axis, which passes the 0.9 threshold.
    /// </summary>
    private static readonly float directionValueForMouse = 1f;

    /// <summary>
    /// Compared with a squared distance, so a cursor within about 0.22 units of the player gives no
    /// direction.
    /// </summary>
    private static readonly float tresholdSquaredDistanceForMouse = 0.05f;

    /// <summary>
    /// Total seconds the stun coroutine runs, during which further hits and catches are ignored.
    /// </summary>
    private static readonly float InvincibleTime = 3f;

    /// <summary>
    /// Kept after input stops and applied at the next crossroad where that exit is open.
    /// </summary>
    private AnimalCatcherGameSystem.Direction _wantedDirection;

    private AnimalCatcherGameSystem.Direction _currentDirection;

    private AnimalCatcherCrossRoad _currentCrossRoad;

    private AnimalCatcherCrossRoad _crossRoadToGoTo;

    private bool _stunned;

    /// <summary>
    /// 0 freezes movement while stunned, and 1 is normal speed.
    /// </summary>
    private float _stunnedMultiplier = 1;

    /// <summary>
    /// Kept in catch order; an animal's index when added sets its spacing behind the player.
    /// </summary>
    private List<FollowingAnimal> _animalsFollowingPlayer = new List<FollowingAnimal>();

    /// <summary>
    /// Each FixedUpdate lowers these animals' trail distance by the movement the player did not
    /// make, so they keep pace when the player runs at full speed and close in when the player
    /// stands still.
    /// </summary>
    private List<FollowingAnimal> _animalsGoingToThePen = new List<FollowingAnimal>();

    /// <summary>
    /// Trail of points the player passed, newest at index 0. Crossroad points carry their
    /// crossroad; turn-back points carry only a position.
    /// </summary>
    private List<FollowingPoint> _previousPointsForFollowing = new List<FollowingPoint>();

    /// <summary>
    /// The getter returns null when there is no sprite. The setter builds a sprite over the whole
    /// texture with a centred pivot and reads value.width, so value must not be null.
    /// </summary>
    public Texture2D playerTexture
    {
        get
        {
            if (_spriteRenderer.sprite == null)
            {
                return null;
            }

            return _spriteRenderer.sprite.texture;
        }
        set
        {
            _spriteRenderer.sprite = Sprite.Create(value, new Rect(0, 0, value.width, value.height), new Vector2(0.5f, 0.5f));
        }
    }

    /// <summary>
    /// Read on every movement step, so a change to GameSpeed takes effect immediately.
    /// </summary>
    public float Speed { get { return gameSystem.GameSpeed * _speed; } }

    #region Properties

    public AnimalCatcherCrossRoad CrossRoadPlayerIsGoingTo { get { return _crossRoadToGoTo; } }

    public AnimalCatcherCrossRoad CurrentCrossRoad { get { return _currentCrossRoad; } }

    public List<FollowingAnimal> AnimalsFollowingPlayer { get { return _animalsFollowingPlayer; } }

    public List<FollowingAnimal> AnimalsGoingToThePen { get { return _animalsGoingToThePen; } }

    #endregion

    #region Unity Functions

    void Start()
    {
        PlacePlayerOnSpawn();
    }

    /// <summary>
    /// Snaps to gameSystem.PlayerCrossRoad, prefers whatever crossroad the lookup finds at that
    /// position, and falls back to PlayerCrossRoad itself. Setting the target equal to the current
    /// crossroad and standing still means nothing moves until input arrives.
    /// </summary>
    private void PlacePlayerOnSpawn()
    {
        transform.position = gameSystem.PlayerCrossRoad.transform.position;
        _currentCrossRoad = gameSystem.GetCrossRoadOnThisPosition(transform.position);
        if (CurrentCrossRoad == null)
        {
            _currentCrossRoad = gameSystem.PlayerCrossRoad;
        }
        transform.position = _currentCrossRoad.transform.position;
        _crossRoadToGoTo = _currentCrossRoad;
        _standingStillAtCrossRoad = true;

        // The trail the followers walk starts again at the spawn.
        _previousPointsForFollowing.Clear();
        _previousPointsForFollowing.Add(new FollowingPoint(CurrentCrossRoad));
    }

    void Update()
    {
        if (!ControlActive)
        {
            return;
        }

        UpdateInput();
    }

    void FixedUpdate()
    {
        if (!ControlActive)
        {
            return;
        }

        // The distance actually travelled is measured so PlaceFollowingAnimals can tell how much
        // of the full speed step the player did not use. Inside FixedUpdate, Unity returns the
        // fixed timestep from Time.deltaTime.
        Vector3 previousPosition = transform.position;
        MoveToWantedCrossRoad(Time.deltaTime);
        float amountPlayerMoved = (transform.position - previousPosition).magnitude;
        PlaceFollowingAnimals(amountPlayerMoved);
    }

    /// <summary>
    /// Moves the player to the crossroad that she is trying to move to, and uses the rest of the time to go on further
    /// </summary>
    /// <param name="time"> Time that we have T move the player left </param>
    private void MoveToWantedCrossRoad(float time)
    {
        // Spends the time budget across as many crossroads as it reaches. Example: Speed 2 and
        // time 0.02 give 0.04 units; with 0.01 left to the target, the player snaps there, 0.03 is
        // unused, time becomes 0.015, and the loop continues toward the next target.
        while (time > 0)
        {
            float distanceThisCanMove = Speed * _stunnedMultiplier * time;
            Vector3 distanceLeftToCrossRoad = _crossRoadToGoTo.transform.position - transform.position;
            float distanceLeftToCrossRoadMagnitude = distanceLeftToCrossRoad.magnitude;
            // The epsilon check also covers the case where the player already sits on the target.
            if (distanceThisCanMove >= distanceLeftToCrossRoadMagnitude || distanceLeftToCrossRoadMagnitude < Mathf.Epsilon)
            {
                transform.position = _crossRoadToGoTo.transform.position;
                ReachedCrossRoad();
                // ReachedCrossRoad found no open way on, so the remaining time is dropped.
                if (_standingStillAtCrossRoad)
                {
                    return;
                }
                float unusedMovement = distanceThisCanMove - distanceLeftToCrossRoadMagnitude;
                time = (unusedMovement / distanceThisCanMove) * time;
            }
            else
            {
                // The target is out of reach this step: move part way and end the step.
                transform.Translate(distanceLeftToCrossRoad.normalized * distanceThisCanMove);
                break;
            }
        }
    }
    #endregion


    #region Collisions

    /// <summary>
    /// Both enter and exit run the catch check, so an animal whose CanBeCaught turns true while it
    /// already overlaps is still caught as it leaves.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D collision)
    {
        CheckIfPlayerHitAnimal(collision);
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        CheckIfPlayerHitAnimal(collision);
    }

    /// <summary>
    /// Stunned players catch nothing. The game system is told first, then the animal. NumberGame
    /// keeps at most one follower: a new catch replaces slot 0, and the previous animal is released
    /// and made invincible. Other modes append the animal to the queue.
    /// </summary>
    private void CheckIfPlayerHitAnimal(Collider2D collision)
    {
        if (_stunned)
        {
            return;
        }

        AnimalCatcherAnimal animalScript = collision.gameObject.GetComponent<AnimalCatcherAnimal>();

        if (animalScript && animalScript.CanBeCaught)
        {
            gameSystem.AnimalCaught(animalScript);
            
            animalScript.GetCaughtByPlayer(this);

            if (gameSystem.gameMode == AnimalCatcherGameSystem.GameMode.NumberGame)
            {
                if (AnimalsFollowingPlayer.Count < 1)
                {
                    AnimalsFollowingPlayer.Add(new FollowingAnimal(animalScript, 0));
                }
                else
                {
                    // The previous animal can compare equal to null if its Unity object was
                    // destroyed.
                    AnimalCatcherAnimal previousAnimal = AnimalsFollowingPlayer[0].animal;

                    if (previousAnimal != null)
                    {
                        previousAnimal.ReleaseFromPlayer();
                        previousAnimal.MakeInvincible();
                    }

                    AnimalsFollowingPlayer[0] = new FollowingAnimal(animalScript, 0);
                }
            }
            else
            {
                SetAnimalToFollowThePlayer(animalScript);
            }
            
        }
    }

    /// <summary>
    /// The new entry's spacing comes from the count before adding, so the first animal gets 0.75
    /// and the second 1.5. The animal is then given the new count, its 1-based place in the queue.
    /// </summary>
    private void SetAnimalToFollowThePlayer(AnimalCatcherAnimal animalScript)
    {
        AnimalsFollowingPlayer.Add(new FollowingAnimal(animalScript, AnimalsFollowingPlayer.Count));

        animalScript.AnimalStartsFollowingPlayer(AnimalsFollowingPlayer.Count);
    }

    #endregion Collisions

    #region Input

    /// <summary>
    /// Look for input from the player and change the _wantedDirection accordingly
    /// </summary>
    private void UpdateInput()
    {
        bool wantsToChangeDirection = false;
        bool wantsToMoveBackwards = false;
        AnimalCatcherGameSystem.Direction direction = AnimalCatcherGameSystem.Direction.Up;

        //If you start clicking with the mouse it stops listening to the keyboard.
        
        bool gameIsQuerty = GameController.Instance.IsQuerty;

        // IsQuerty switches to the alternate input axis names.
        float verticalAxis = gameIsQuerty ? Input.GetAxisRaw("VerticalQwerty") : Input.GetAxisRaw("Vertical");
        float horizontalAxis = gameIsQuerty ? Input.GetAxisRaw("HorizontalQwerty") : Input.GetAxisRaw("Horizontal");

        // A held mouse button overrides the keyboard. The dominant axis of the vector from the
        // player to the cursor is set to ±1 and the other axis to 0; when |x| equals |y|, the
        // vertical axis wins.
        if (Input.GetMouseButton(0))
        {
            Vector3 vectorToMove = (gameSystem.Camera.ScreenToWorldPoint(Input.mousePosition) - transform.position);
            vectorToMove.z = 0;
            if (vectorToMove.sqrMagnitude < tresholdSquaredDistanceForMouse)
            {
                horizontalAxis = 0;
                verticalAxis = 0;
            }
            else if (Mathf.Abs(vectorToMove.x) > Mathf.Abs(vectorToMove.y))
            {
                verticalAxis = 0;
                horizontalAxis = Mathf.Sign(vectorToMove.x) * directionValueForMouse;
            }
            else
            {
                horizontalAxis = 0;
                verticalAxis = Mathf.Sign(vectorToMove.y) * directionValueForMouse;
            }
        }

        // When several axes pass the threshold, the order of checks gives priority to Up, then
        // Left, then Right, then Down. Pressing the direction opposite to the current one marks a
        // reversal.
        if (verticalAxis > minimumValueForDirectionRegister)
        {
            if (_currentDirection == AnimalCatcherGameSystem.Direction.Down)
            {
                wantsToMoveBackwards = true;
            }
            //if you are not going up, or standing still at the crossroad
            if (_currentDirection != AnimalCatcherGameSystem.Direction.Up || _standingStillAtCrossRoad)
            {
                direction = AnimalCatcherGameSystem.Direction.Up;
                wantsToChangeDirection = true;
            }
        }
        else if (-horizontalAxis > minimumValueForDirectionRegister)
        {
            if (_currentDirection == AnimalCatcherGameSystem.Direction.Right)
            {
                wantsToMoveBackwards = true;
            }
            if (_currentDirection != AnimalCatcherGameSystem.Direction.Left || _standingStillAtCrossRoad)
            {
                direction = AnimalCatcherGameSystem.Direction.Left;
                wantsToChangeDirection = true;
            }
        }
        else if (horizontalAxis > minimumValueForDirectionRegister)
        {
            if (_currentDirection == AnimalCatcherGameSystem.Direction.Left)
            {
                wantsToMoveBackwards = true;
            }
            if (_currentDirection != AnimalCatcherGameSystem.Direction.Right || _standingStillAtCrossRoad)
            {
                direction = AnimalCatcherGameSystem.Direction.Right;
                wantsToChangeDirection = true;
            }
        }
        else if (-verticalAxis > minimumValueForDirectionRegister)
        {
            if (_currentDirection == AnimalCatcherGameSystem.Direction.Up)
            {
                wantsToMoveBackwards = true;
            }
            if (_currentDirection != AnimalCatcherGameSystem.Direction.Down || _standingStillAtCrossRoad)
            {
                direction = AnimalCatcherGameSystem.Direction.Down;
                wantsToChangeDirection = true;
            }
        }

        if (!wantsToChangeDirection)
        {
            return;
        }

        // Stored even when it cannot apply yet, so ReachedCrossRoad can take it at the next
        // crossroad.
        _wantedDirection = direction;
        //It changes direction when you are not moving
        if (_standingStillAtCrossRoad && CanGoInDirection(_currentCrossRoad, _wantedDirection))
        {
            _currentDirection = _wantedDirection;
            _crossRoadToGoTo = GetNextCrossRoadInDirection(_currentCrossRoad, _currentDirection);
            _standingStillAtCrossRoad = false;
        }
        //turns back
        else if (wantsToMoveBackwards && CanGoInDirection(_crossRoadToGoTo, _wantedDirection))
        {
            _currentDirection = _wantedDirection;
            _currentCrossRoad = _crossRoadToGoTo;
            _crossRoadToGoTo = GetNextCrossRoadInDirection(_crossRoadToGoTo, _currentDirection);
            
            _previousPointsForFollowing.Insert(0, new FollowingPoint(transform.position));
        }
    }

    #endregion

    /// <summary>
    /// Does nothing when already standing still. Otherwise it pushes the reached crossroad onto the
    /// trail and makes it current, then prefers the wanted direction, falls back to going straight
    /// on, and stops when neither exit is open.
    /// </summary>
    private void ReachedCrossRoad()
    {
        if (_standingStillAtCrossRoad)
        {
            return;
        }

        _previousPointsForFollowing.Insert(0, new FollowingPoint(_crossRoadToGoTo));
        _currentCrossRoad = _crossRoadToGoTo;
        if (CanGoInDirection(_currentCrossRoad, _wantedDirection))
        {
            _currentDirection = _wantedDirection;
            _crossRoadToGoTo = GetNextCrossRoadInDirection(_currentCrossRoad, _currentDirection);
        }
        else if (CanKeepGoingForward())
        {
            switch (_currentDirection)
            {
                case AnimalCatcherGameSystem.Direction.Up:
                    _crossRoadToGoTo = _currentCrossRoad.Up;
                    break;
                case AnimalCatcherGameSystem.Direction.Right:
                    _crossRoadToGoTo = _currentCrossRoad.Right;
                    break;
                case AnimalCatcherGameSystem.Direction.Down:
                    _crossRoadToGoTo = _currentCrossRoad.Down;
                    break;
                case AnimalCatcherGameSystem.Direction.Left:
                    _crossRoadToGoTo = _currentCrossRoad.Left;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        else
        {
            _standingStillAtCrossRoad = true;
        }
    }

    /// <summary>
    /// Returns the neighbour in that direction. The callers here check the matching Has flag first.
    /// </summary>
    private AnimalCatcherCrossRoad GetNextCrossRoadInDirection(AnimalCatcherCrossRoad currentCrossRoad, AnimalCatcherGameSystem.Direction direction)
    {
        switch (direction)
        {
            case AnimalCatcherGameSystem.Direction.Up:
                return currentCrossRoad.Up;
            case AnimalCatcherGameSystem.Direction.Right:
                return currentCrossRoad.Right;
            case AnimalCatcherGameSystem.Direction.Down:
                return currentCrossRoad.Down;
            case AnimalCatcherGameSystem.Direction.Left:
                return currentCrossRoad.Left;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    private bool CanGoInDirection(AnimalCatcherCrossRoad crossRoad, AnimalCatcherGameSystem.Direction direction)
    {
        switch (direction)
        {
            case AnimalCatcherGameSystem.Direction.Up:
                return crossRoad.HasUp;
            case AnimalCatcherGameSystem.Direction.Right:
                return crossRoad.HasRight;
            case AnimalCatcherGameSystem.Direction.Down:
                return crossRoad.HasDown;
            case AnimalCatcherGameSystem.Direction.Left:
                return crossRoad.HasLeft;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Returns false when there is no current crossroad.
    /// </summary>
    private bool CanKeepGoingForward()
    {
        if (_currentCrossRoad == null)
        {
            return false;
        }

        switch (_currentDirection)
        {
            case AnimalCatcherGameSystem.Direction.Up:
                return _currentCrossRoad.HasUp;
            case AnimalCatcherGameSystem.Direction.Right:
                return _currentCrossRoad.HasRight;
            case AnimalCatcherGameSystem.Direction.Down:
                return _currentCrossRoad.HasDown;
            case AnimalCatcherGameSystem.Direction.Left:
                return _currentCrossRoad.HasLeft;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    #region Hitting
    /// <summary>
    /// Ignored while stunned. Every follower and every pen-bound animal is released and both lists
    /// are cleared before the game system is told, and then a life is lost. If any lives remain,
    /// NumberGame returns the player to spawn, and the stun coroutine starts in every mode.
    /// </summary>
    public void HitByMouse()
    {
        if (_stunned)
        {
            return;
        }

        gameSystem.PlayMouseSound();

        for (int i = 0; i < AnimalsFollowingPlayer.Count; i++)
        {
            var followingAnimal = AnimalsFollowingPlayer[i];
            if (followingAnimal.animal != null)
            {
                followingAnimal.animal.ReleaseFromPlayer();
            }

        }

        AnimalsFollowingPlayer.Clear();

        for (int i = 0; i < AnimalsGoingToThePen.Count; i++)
        {
            var followingAnimal = AnimalsGoingToThePen[i];
            if (followingAnimal.animal != null)
            {
                followingAnimal.animal.ReleaseFromPlayer();
            }
        }

        AnimalsGoingToThePen.Clear();

        gameSystem.PlayerLostAnimals();

        gameSystem.Lives.LoseLives(1);

        gameSystem.PlayerWasHit();

        if (gameSystem.Lives.IsOutOfLives())
        {
            gameSystem.GameOver();
        }
        else
        {
            if (gameSystem.gameMode == AnimalCatcherGameSystem.GameMode.NumberGame)
            {
                PlacePlayerOnSpawn();
            }

            StartCoroutine(UpdateStunnedTimer());
        }
    }

    #endregion

    /// <summary>
    /// Is the player between those two points? Used to check for cross roads.
    /// </summary>
    public bool IsBetweenTwoPoints(Vector3 point1, Vector3 point2)
    {
        Vector3 fullDistance = point2 - point1;
        float xDistance = Mathf.Abs(fullDistance.x);
        float yDistance = Mathf.Abs(fullDistance.y);
        if (xDistance > rangeForCrossRoads && yDistance > rangeForCrossRoads)
        {
            return false;
        }
        else if (xDistance > yDistance)
        {
            float leftx = Mathf.Min(point1.x, point2.x);
            float rightx = Mathf.Max(point1.x, point2.x);
            float currentx = transform.position.x;
            return currentx >= leftx && currentx <= rightx;
        }
        else
        {
            float lefty = Mathf.Min(point1.y, point2.y);
            float righty = Mathf.Max(point1.y, point2.y);
            float currenty = transform.position.y;
            return currenty >= lefty && currenty <= righty;
        }
    }

    /// <summary>
    /// Sets the stun flag and freezes movement. Each frame, after the yield, movement is restored
    /// once timeLeft falls under 3 - 1.5 = 1.5, and alpha toggles every 0.2 seconds. Once timeLeft
    /// drops below 0, full visibility, speed and hit checks return. HitByMouse returns early while
    /// stunned, so only one run of this coroutine is active at a time.
    /// </summary>
    private IEnumerator UpdateStunnedTimer()
    {
        _stunned = true;

        float timeLeft = InvincibleTime;

        float flickeringTimer = flickeringInterval;
        bool flickerVisible = true;

        _stunnedMultiplier = 0;

        while (timeLeft >= 0)
        {
            yield return null;
            if (timeLeft < InvincibleTime - StunnedLength)
            {
                _stunnedMultiplier = 1;
            }
            timeLeft -= Time.deltaTime;
            flickeringTimer -= Time.deltaTime;
            if (flickeringTimer < 0)
            {
                flickeringTimer = flickeringInterval;
                flickerVisible = !flickerVisible;
                if (flickerVisible)
                {
                    SetAlphaOfSprite(1);
                }
                else
                {
                    SetAlphaOfSprite(0);
                }
            }

        }

        _stunnedMultiplier = 1;
        SetAlphaOfSprite(1);

        _stunned = false;
    }

    private void SetAlphaOfSprite(float amount)
    {
        Color colorOfSprite = _spriteRenderer.color;
        colorOfSprite.a = amount;
        _spriteRenderer.color = colorOfSprite;
    }

    /// <summary>
    /// pointsUsed becomes the deepest trail index any animal reached.
    /// </summary>
    private void PlaceFollowingAnimals(float amountPlayerMoved)
    {
        int pointsUsed = 0;

        //animals

        for (int i = 0; i < AnimalsFollowingPlayer.Count; i++)
        {
            int pointsUsedByAnimal = PlaceAnimal(AnimalsFollowingPlayer[i]);
            if (pointsUsedByAnimal > pointsUsed)
            {
                pointsUsed = pointsUsedByAnimal;
            }
        }

        //animals going to the pen
        float amountTheAnimalsAreGoingToMove = Speed * Time.deltaTime - amountPlayerMoved;

        for (int i = 0; i < AnimalsGoingToThePen.Count; i++)
        {
            // FollowingAnimal is a struct, so the changed copy is written back into the list.
            FollowingAnimal followingAnimal = AnimalsGoingToThePen[i];
            followingAnimal.distanceFromFollowing -= amountTheAnimalsAreGoingToMove;
            AnimalsGoingToThePen[i] = followingAnimal;
            int pointsUsedByAnimal = PlaceAnimal(AnimalsGoingToThePen[i]);
            if (pointsUsedByAnimal > pointsUsed)
            {
                pointsUsed = pointsUsedByAnimal;
            }
        }

        // A trail of one point, such as the spawn point, is never trimmed.
        if (_previousPointsForFollowing.Count <= 1)
        {
            return;
        }

        // Keeps the trail up to and including the first crossroad point at or past pointsUsed.
        // Example: for [A, turn, B, C, D] with pointsUsed 1, the turn point moves the index to 2,
        // B stops the search at 3, and C and D are removed. The oldest kept point is then a
        // crossroad whenever one lay past pointsUsed, and PlaceAnimal extends the trail from that
        // point's CrossRoad.
        while (pointsUsed < _previousPointsForFollowing.Count)
        {
            if (_previousPointsForFollowing[pointsUsed].CrossRoad != null)
            {
                pointsUsed++;
                break;
            }
            pointsUsed++;
        }


        while (pointsUsed < _previousPointsForFollowing.Count)
        {
            _previousPointsForFollowing.RemoveAt(pointsUsed);
        }

    }


    /// <summary>
    /// Places the animal on the path the player moved along, at its distance behind the player.
    /// </summary>
    /// <param name="animal">The animal to place, it is placed between two of the points the player passed</param>
    /// <returns>The number of points the animal is behind the player</returns>
    private int PlaceAnimal(FollowingAnimal animal)
    {
        Vector3 previousPosition = transform.position;

        FollowingPoint point = _previousPointsForFollowing[0];

        Vector3 pointPosition = point.Position;

        // Ends up as the trail crossroad closest ahead of the animal, or the player's target if
        // none lies between them, and is passed to GoToPosition.
        Vector3 crossRoadToGoToPosition = _crossRoadToGoTo.transform.position;

        int pointsCount = 0;

        float amountOfWayBetweenPoints = Mathf.Abs(pointPosition.x - previousPosition.x) +
                                         Mathf.Abs(pointPosition.y - previousPosition.y);
        float distanceBetweenPoints = amountOfWayBetweenPoints;

        amountOfWayBetweenPoints -= animal.distanceFromFollowing;

        while (amountOfWayBetweenPoints < 0)
        {
            if (point.CrossRoad != null)
            {
                crossRoadToGoToPosition = point.Position;
            }
            pointsCount++;

            // When the trail runs out, a random neighbouring crossroad that is not the centre is
            // appended. If the last point is more than 0.1 from the previous one, the direction
            // back toward that previous point is also excluded.
            if (_previousPointsForFollowing.Count <= pointsCount)
            {
                if ((previousPosition - pointPosition).magnitude > rangeForCrossRoads)
                {
                    AnimalCatcherGameSystem.Direction directionForNewPoint = gameSystem.ChangeVectorInDirection(previousPosition - pointPosition);

                    _previousPointsForFollowing.Add(new FollowingPoint(point.CrossRoad.GetRandomNeighbouringCrossRoadThatIsNotCenterOrInGivenDirection(directionForNewPoint)));
                }
                else
                {
                    _previousPointsForFollowing.Add(new FollowingPoint(point.CrossRoad.GetRandomNeighbouringCrossRoadThatIsNotCenter()));
                }
            }
            previousPosition = pointPosition;

            point = _previousPointsForFollowing[pointsCount];

            pointPosition = point.Position;

            distanceBetweenPoints = Mathf.Abs(pointPosition.x - previousPosition.x) +
                                    Mathf.Abs(pointPosition.y - previousPosition.y);
            amountOfWayBetweenPoints += distanceBetweenPoints;
        }

        // Vector3.Lerp clamps t, so a distance shorter than the first segment, including a
        // negative one for pen-bound animals, can place the animal no further forward than the
        // player.
        animal.animal.transform.position = Vector3.Lerp(pointPosition, previousPosition,
            amountOfWayBetweenPoints / distanceBetweenPoints);

        animal.animal.GoToPosition(crossRoadToGoToPosition);

        // The index of the trail point just behind the animal, which PlaceFollowingAnimals uses
        // for trimming.
        return pointsCount;
    }

    /// <summary>
    /// True when either the current crossroad or the target is the centre; a null or destroyed
    /// crossroad counts as false.
    /// </summary>
    public bool PlayerAtPen()
    {
        if (_currentCrossRoad && _currentCrossRoad.IsCenter)
        {
            return true;
        }

        if (_crossRoadToGoTo && _crossRoadToGoTo.IsCenter)
        {
            return true;
        }

        return false;
    }
    #region structs

    /// <summary>
    /// Position is copied when the point is created. A null CrossRoad marks a turn-back point.
    /// </summary>
    [Serializable]
    private struct FollowingPoint
    {
        public Vector3 Position;
        public AnimalCatcherCrossRoad CrossRoad;

        public FollowingPoint(AnimalCatcherCrossRoad crossRoad)
        {
            CrossRoad = crossRoad;
            Position = crossRoad.transform.position;
        }

        public FollowingPoint(Vector3 position)
        {
            CrossRoad = null;
            Position = position;
        }
    }

    /// <summary>
    /// distanceFromFollowing is measured along the trail from the player.
    /// </summary>
    [Serializable]
    public struct FollowingAnimal
    {
        public AnimalCatcherAnimal animal;

        public float distanceFromFollowing;

        public FollowingAnimal(AnimalCatcherAnimal animal, int amountOfAnimalsInFront)
        {
            this.animal = animal;

            distanceFromFollowing = distanceToKeepForAnimals * (amountOfAnimalsInFront + 1);

        }
    }
    #endregion

}
