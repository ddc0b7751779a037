using System.Collections;
using UnityEngine;
using Pathfinding;


/// <summary>
/// Walks toward a chosen exit by following an A* path, taking random turns at crossroads, and can
/// be carried to a pen.
/// </summary>
public class AnimalCatcherAnimal : MonoBehaviour {

	/// <summary>Number of animal for the animal's thumbnail (large bitmask).</summary>
	public int number;

    /// <summary>Movement speed, scaled by the game speed.</summary>
    public float speed = 0.75f;

    /// <summary>Intelligence is 0 to 1 and it represents how often the animals chooses the shorter way to its exit vs. being random.</summary>
    public float Intelligence = 0.5f;

    [SerializeField]
    private AnimalCatcherAnimalPen.Animal _animalType = AnimalCatcherAnimalPen.Animal.Sheep;
    [SerializeField]
    private SpriteRenderer _spriteRenderer = null;
    [SerializeField]
    private Seeker _seeker = null;

    /// <summary>How long the animal stays invincible, in seconds.</summary>
    [SerializeField]
    private float _invincibilityLength = 2.0f;

    [HideInInspector]
    public AnimalCatcherGameSystem GameSystem;

    private AnimalCatcherCrossRoad _crossRoadIsOn;
    private AnimalCatcherCrossRoad _lastTouchedCrossRoad;
    private AnimalCatcherGameSystem.Direction _inverseDirection;

    private AnimalCatcherExit _chosenExit;
    private Path _currentPath;

    private int _nodeToGoTo;
    private Vector3 _posToGoTo;

    private bool _onPath = true;
    private bool _onRandomPath = false;
    private bool _caught = false;
    private bool _goingToPen = false;
    private bool _invincible = false;
    private bool _canBeHandedIn = true;
    private static readonly float flickeringInterval = 0.2f;

    public AnimalCatcherAnimalPen.Animal AnimalType
    {
        get { return _animalType; }
    }

    public SpriteRenderer SpriteRenderer
    {
        get { return _spriteRenderer; }
    }

    public bool CanBeCaught
    {
        // Carried, flickering after a release, or already handed in all block catching.
        get { return !_caught && !_invincible && !_goingToPen; }
    }

    public int Score
    {
        get; private set;
    }

    /// <summary>
    /// Unity component start method
    /// </summary>
    private void Start()
    {
        ChooseNewExit(true);
    }

    /// <summary>
    /// Unity component fixed update method
    /// </summary>
    private void FixedUpdate()
    {
        if (_caught)
        {
            //Carried by player
            return;
        }

        MoveTowardsExit();
    }

    /// <summary>
    /// Moves the animal along its current path
    /// </summary>
    private void MoveTowardsExit()
    {
        if (!_onPath)
        {
            //Paused for some reason
            return;
        }

        // Remaining time in this step; reaching a node within the step uses up only part of it,
        // and the rest is spent on the next leg.
        float timeLeft = Time.deltaTime;

        // With no path and no random leg, the animal stays still until the path request comes
        // back.
        if (_currentPath != null || _onRandomPath)
        { //We are going towards an exit

            while (_onPath && timeLeft > 0)
            { //In one update, change paths as necessary until we run out of travelling time

                // Example: GameSpeed 2, speed 0.75, step 0.02 s gives 0.03 units this pass.
                float moveDist = GameSystem.GameSpeed * speed * timeLeft;
                Vector3 posDiff = _posToGoTo - transform.position;
                float distToPos = posDiff.magnitude;

                if (moveDist >= distToPos)
                { //Pass the node or exit
                    // Removes the share of the time needed to reach the target: 0.01 units of a
                    // 0.03 budget uses one third.
                    timeLeft -= timeLeft * (distToPos / moveDist);
                    // DecideNewPath may request a path and clear _onPath, which ends the loop
                    // until the callback arrives.
                    DecideNewPath();
                }
                else
                {
                    transform.Translate(posDiff.normalized * moveDist);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Check if Random is above Intelligence
    /// </summary>
    /// <returns></returns>
    private bool AnimalTooDumb()
    {
        // Intelligence 0.5 makes the animal ignore the shortest exit about half the time; 1 never
        // does, 0 always does.
        return Random.Range(0f, 1f) > Intelligence;
    }

    /// <summary>
    /// Chooses a new exit to walk to.
    /// </summary>
    /// <param name="automaticRandom">The new exit is chosen randomly, ignoring the intelligence.</param>
    /// <param name="cannotBeSameAsCurrent">The new exit must differ from the current one.</param>
    private void ChooseNewExit(bool automaticRandom, bool cannotBeSameAsCurrent = false)
    {
        AnimalCatcherExit lastExit = _chosenExit;
        // When cannotBeSameAsCurrent is set this repeats until another exit comes out, so with
        // only one exit it never ends.
        do
        {
            if (automaticRandom || AnimalTooDumb())
            {
                _chosenExit = GameSystem.GetRandomExit();
            }
            else
            {
                _chosenExit = GameSystem.GetClosestExit(transform.position);
            }
        } while (cannotBeSameAsCurrent && lastExit == _chosenExit);
    }

    private void AskPathToExit()
    {
        // Movement pauses until the seeker returns the path, so the animal does not move on a
        // stale target.
        _onPath = false;

        Vector3 exitPos = _chosenExit.NodeOnMapPosition;
        _seeker.StartPath(transform.position, exitPos, PathToExitIsDone);
    }

    /// <summary>
    /// Performs a control on which way to go once it reaches a cross road
    /// </summary>
    private void DecideNewPath()
    {
        _onRandomPath = false;

        // Snaps exactly onto the target so crossroad lookup by position matches.
        transform.position = _posToGoTo;
        _crossRoadIsOn = GameSystem.GetCrossRoadOnThisPosition(transform.position);
        if (_crossRoadIsOn != null)
        {
            // Kept even after leaving the crossroad so a dead end can turn the animal back from
            // here.
            _lastTouchedCrossRoad = _crossRoadIsOn;
        }

        bool isCenter = false;
        if (_crossRoadIsOn != null)
        {
            isCenter = _crossRoadIsOn.IsCenter;
        }

        // Centre crossroads always force a random turn; other crossroads only when the animal is
        // too dumb.
        if (isCenter || (_crossRoadIsOn != null && AnimalTooDumb()))
        {
            if (GoRandomPathIfPossible())
            {
                CalculateInverseDirection();
                // When no random turn was found, the animal goes on with its path below instead.
                return;
            }
        }
        
        if (_currentPath != null)
        {
            _nodeToGoTo++;
            if (_nodeToGoTo >= _currentPath.vectorPath.Count)
            { //we have reached the exit
                // Must pick a different exit so the animal keeps moving instead of asking for a
                // path to where it stands.
                ChooseNewExit(true, true);
                AskPathToExit();
                return;
            }
        
            _posToGoTo = _currentPath.vectorPath[_nodeToGoTo];
            CalculateInverseDirection();
        }
        else
        {
            //We somehow missed this crossroad, ask for new path!
            AskPathToExit();
        }
    }

    /// <summary>
    /// Calculate new direction for animal randomly
    /// </summary>
    /// <param name="inverseDirectionWentIn">The direction the animal came from</param>
    /// <param name="newPos">Receives the position of the chosen neighbouring cross road</param>
    private bool GetRandomDirectionIsPossible(AnimalCatcherGameSystem.Direction inverseDirectionWentIn, ref Vector3 newPos)
    {

        // Unity's null check, which also treats a destroyed crossroad as missing.
        if (!_crossRoadIsOn)
        {
            return false;
        }

        // Excludes the way the animal came from and centre crossroads.
        AnimalCatcherCrossRoad crossRoad = _crossRoadIsOn.GetRandomNeighbouringCrossRoadThatIsNotCenterOrInGivenDirection(inverseDirectionWentIn);
        if (crossRoad == null)
        {
            return false;
        }

        newPos = crossRoad.transform.position;
        return true;
    }

    /// <summary>
    /// Effect we use when a player catches this instance.
    /// </summary>
    /// <param name="player">The player instance doing the catching</param>
    public void GetCaughtByPlayer(AnimalCatcherPlayer player)
    {
        _caught = true;
    }

    /// <summary>
    /// Makes it invincible for a short amount of time.
    /// </summary>
    public void MakeInvincible()
    {
        if (_invincible)
        {
            return;
        }

        StartCoroutine(InvincibleTimer());
    }

    /// <summary>
    /// Checks whether this animal is currently being carried by a player.
    /// </summary>
    public bool CheckIfHitByMouseWhileCaughtByPlayer()
    {
        if (!_caught)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// This is what happens when the player holding this object(naturally because the player itself is holding this) has been hit by mouse. Undo everything until this point
    /// </summary>
    public void ReleaseFromPlayer()
    {
        _caught = false;
        // Random mode with the current position as target makes the next step decide again from
        // here.
        _onRandomPath = true;
        _currentPath = null;
        _posToGoTo = transform.position;
        _onPath = true;
        ChooseNewExit(false);
    }

    /// <summary>
    /// This callback forces the animal to go to a certain position
    /// </summary>
    /// <param name="position">The position the animal will travle to right away</param>
    public void GoToPosition(Vector3 position)
    {
        _onRandomPath = true;
        _currentPath = null;
        _posToGoTo = position;
    }

    /// <summary>
    /// Force this instance to go one of the paths randomly, IF there are cross-roads in the neighbouring directions.
    /// </summary>
    private bool GoRandomPathIfPossible()
    {
        // _posToGoTo is changed only on success.
        if (!GetRandomDirectionIsPossible(_inverseDirection, ref _posToGoTo))
        {
            return false;
        }

        _onRandomPath = true;
        _currentPath = null;
        return true;
    }

    /// <summary>
    /// Calculates the inverse of the direction the instance of this instance is going towards
    /// </summary>
    private void CalculateInverseDirection()
    {
        // Points back toward where the animal came from, so the next random choice does not turn
        // it around.
        _inverseDirection = GameSystem.ChangeVectorInDirection(transform.position - _posToGoTo);
    }    

    /// <summary>
    /// Callback firing when we finished looking for our current path.
    /// </summary>
    /// <param name="p">The calculated path</param>
    private void PathToExitIsDone(Pathfinding.Path p)
    {
        _currentPath = p;
        _nodeToGoTo = 0;
        _posToGoTo = _currentPath.vectorPath[_nodeToGoTo];
        // Skips a first node that lies within about 0.32 units (squared distance under 0.1), so
        // the animal does not step back to it.
        if ((_posToGoTo - transform.position).sqrMagnitude < 0.1f && _currentPath.vectorPath.Count > 1)
        {
            _nodeToGoTo++;
            _posToGoTo = _currentPath.vectorPath[_nodeToGoTo];
        }

        AnimalCatcherGameSystem.Direction directionIsGoingTo = GameSystem.ChangeVectorInDirection(_posToGoTo - transform.position);
        // The path would send the animal back the way it came, so another way is tried first.
        if (directionIsGoingTo == _inverseDirection)
        {
            //Try to make it get of the way it came
            if (!GoRandomPathIfPossible())
            {
                //We are in a dead end, we HAVE to go the other way
                if (_lastTouchedCrossRoad != null)
                {
                    AnimalCatcherGameSystem.Direction newDirection = GameSystem.GetInverseDirection(_inverseDirection);
                    AnimalCatcherCrossRoad crossRoad = _lastTouchedCrossRoad.GetCrossRoadInDirection(newDirection);
                    if (crossRoad != null)
                    {
                        _posToGoTo = crossRoad.transform.position;
                        _onRandomPath = true;
                        _currentPath = null;
                    }
                    else
                    {
                        Debug.Log("no crossroad");
                    }
                }
                else
                {
                    Debug.Log("lastTouchedCrossRoadFailed");
                }
            }
        }

        CalculateInverseDirection();
        // Movement resumes only after the target and direction are set.
        _onPath = true;
    }

    /// <summary>
    /// Stores the score for this animal and briefly blocks it from being handed in.
    /// </summary>
    public void AnimalStartsFollowingPlayer(int score)
    {
        Score = score;
        StartCoroutine(CanBeHandedInDelay());
    }

    private IEnumerator CanBeHandedInDelay()
    {
        _canBeHandedIn = false;
        // Waits two physics steps so the same trigger contact from catching does not hand the
        // animal in at once.
        yield return new WaitForFixedUpdate();
        yield return new WaitForFixedUpdate();
        _canBeHandedIn = true;
    }

    /// <summary>
    /// Callback from 2D physics system - we collided with something
    /// </summary>
    /// <param name="collision">Other thing we collided with</param>
    public void OnTriggerEnter2D(Collider2D collision)
    {
        AnimalCatcherAnimalPen pen = collision.GetComponent<AnimalCatcherAnimalPen>();
        // Only a carried animal outside that short delay counts as reaching a pen.
        if (pen && _caught && _canBeHandedIn)
        { //We are colliding with a pen
          //We tell it to the system that we are going to it
            GameSystem.AnimalReachedPen(this, pen);
        }
    }

    /// <summary>
    /// This method is called by the system after checking we can go to the arriving pen. We tell the pen we are arriving
    /// </summary>
    /// <param name="pen"></param>
    public void ConfirmReachedPen(AnimalCatcherAnimalPen pen)
    {
        _caught = false;
        // Marked as going to the pen so it can no longer be caught; the pen takes it from here.
        _goingToPen = true;
        pen.AnimalArivedInPen(this);
    }

    /// <summary>
    /// Keeps the animal invincible for a while, flickering its sprite.
    /// </summary>
    /// <returns></returns>
    private IEnumerator InvincibleTimer()
    {
        _invincible = true;

        float timeLeft = _invincibilityLength;
        float flickeringTimer = flickeringInterval;
        bool flickerVisible = true;
        // Runs until the time is used up; one frame can run past the end, and the sprite is always
        // made fully visible after.
        while (timeLeft >= 0)
        {
            yield return null;

            timeLeft -= Time.deltaTime;
            flickeringTimer -= Time.deltaTime;

            //The sprite blinks for a while
            if (flickeringTimer < 0)
            {
                flickeringTimer = flickeringInterval;
                flickerVisible = !flickerVisible;

                if (flickerVisible)
                {
                    SetAlphaOfSprite(1f);
                }
                else
                {
                    SetAlphaOfSprite(0f);
                }
            }
        }

        SetAlphaOfSprite(1f);
        _invincible = false;
    }

    /// <summary>
    /// Sets the alpha of the sprite.
    /// </summary>
    /// <param name="amount">The new alpha</param>
    private void SetAlphaOfSprite(float amount)
    {
        Color color = _spriteRenderer.color;
        color.a = amount;
        _spriteRenderer.color = color;
    }

}
