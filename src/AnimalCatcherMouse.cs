/*
 * Moves a mouse enemy through a crossroad maze, either wandering or chasing the player, and ends
 * its life on contact. Each fixed step walks toward _positionToMoveToo, and on arrival
 * CalculateNewPath picks the next target. A random roll against intelligence decides between a
 * random neighbouring crossroad and the next crossroad on a Seeker path toward the player. Seeker
 * results arrive in CalculatingPathToDestinationIsFinished, and movement pauses until that
 * callback sets a target.
 */
using UnityEngine;
using Pathfinding;

public class AnimalCatcherMouse : MonoBehaviour
{
	[SerializeField] Transform _visualPartMouse;
	[SerializeField] Seeker _seeker;

	public AnimalCatcherGameSystem GameSystem;
	Vector3 _positionToMoveToo;
	Vector3 _previousPos;
	int _currentNode;
	bool _onPath;
	Path _currentPath;

	private const int AmountOfPathsCanCheckToSeeIfPlayerStillIsOnCurrentPath = 3;
	AnimalCatcherCrossRoad _crossRoadToMoveToo;
	/// <summary>
	/// Direction from the current spot back to where the mouse came from, used to avoid turning
	/// straight back.
	/// </summary>
	AnimalCatcherGameSystem.Direction _inverseDirection;
	[HideInInspector] public AnimalCatcherCrossRoad CurrentCrossRoad;
	private const float RangeForCrossRoadsAndPlayer = 0.1f;

	[SerializeField] float _timeBeforePathRecalculationIsPossible = 0.5f;
	public float intelligence = 0.5f;
	public float speedRelativeToPlayer = 0.8f;

	float _pathRecalculationDelay = -1;

	private void FixedUpdate()
	{
		MoveToWantedPosition();
	}
	public void OnTriggerEnter2D(Collider2D collision)
	{
		var animal = collision.gameObject.GetComponent<AnimalCatcherAnimal>();
		if(animal)
		{
			if (animal.CheckIfHitByMouseWhileCaughtByPlayer())
			{
				MouseHasHitThePlayer();
			}
			// Animal contacts never fall through to the player check below.
			return;
		}
		var player = collision.gameObject.GetComponent<AnimalCatcherPlayer>();
		if (player)
		{
			MouseHasHitThePlayer();
		}
	}

	private void MouseHasHitThePlayer()
	{
		GameSystem.Player.HitByMouse();
		if (GameSystem.IsGameOver)
		{
			return;
		}

		// The mouse is removed only in these two modes, and Story spawns a replacement with the
		// same intelligence.
		if ((GameSystem.gameMode == AnimalCatcherGameSystem.GameMode.Arcadia) || (GameSystem.gameMode == AnimalCatcherGameSystem.GameMode.Story))
		{
			if (GameSystem.gameMode == AnimalCatcherGameSystem.GameMode.Story)
			{
				GameSystem.SpawnMouse(intelligence);
			}
			GameSystem.RemoveMouse(this);
			Destroy(gameObject);
		}
	}

	private void MoveToWantedPosition()
	{
		if (!_onPath)
		{
			return;
		}

		if (_pathRecalculationDelay > 0)
		{
			_pathRecalculationDelay -= Time.deltaTime;
		}

		// With player speed 5 and factor 0.8 the mouse covers 4 units per second. If 0.02 s remain
		// and the target is 0.05 away, reaching it takes 0.0125 s, leaving 0.0075 s to spend on
		// the next target.
		float remainingTimeToMove = Time.deltaTime;
		while (_onPath && remainingTimeToMove > 0)
		{
			float length = GameSystem.Player.Speed * speedRelativeToPlayer * remainingTimeToMove;

			var difference = _positionToMoveToo - transform.position;
			float differenceLength = difference.magnitude;
			
			if (length >= differenceLength)
			{
				remainingTimeToMove -= (differenceLength / (GameSystem.Player.Speed * speedRelativeToPlayer));
				transform.position = _positionToMoveToo;
				// If this starts a Seeker request, _onPath becomes false and the loop stops until
				// the callback.
				CalculateNewPath();
			}
			else
			{
				transform.Translate(difference.normalized * length);
				break;
			}
		}
	}
	private void CalculateNewPath()
	{
		// Taken before _previousPos is overwritten, so it points back along the segment just
		// walked.
		_inverseDirection = GameSystem.ChangeVectorInDirection(_previousPos - transform.position);
		_previousPos = transform.position;
		_onPath = false;
		CurrentCrossRoad = GameSystem.GetCrossRoadOnThisPosition(transform.position);
		if (CurrentCrossRoad == null)
		{
			// Off a crossroad, the mouse first paths to the nearest one.
			_crossRoadToMoveToo = GameSystem.GetClosestCrossRoad(transform.position, true);
			_seeker.StartPath(transform.position, _crossRoadToMoveToo.transform.position, delegate (Path newPath)
			{
				CalculatingPathToDestinationIsFinished(newPath);
			});
			return;
		}
		// With intelligence 0.5, about half of the decisions chase the player; while the player is
		// at the pen, the mouse always wanders.
		if ((IsMouseSmart() == false) || (GameSystem.Player.PlayerAtPen()))
		{
			GetNextRandomCrossRoadThatIsNotTheCenter(_inverseDirection);
			CalculatedNewPathForMouse();
			_currentPath = null;
			return;
		}
		else
		{
			// Keeps following the stored path to its next crossroad node; a result of zero or less
			// means none is left.
			_currentNode = GetNextNodeOnPathIfPossible(_currentNode + 1, _currentPath);
			if (_currentNode > 0)
			{
				_positionToMoveToo = _currentPath.vectorPath[_currentNode];
				CalculatedNewPathForMouse();
				return;
			}
			_currentPath = null;
			_crossRoadToMoveToo = GameSystem.Player.CrossRoadPlayerIsGoingTo;
			// Targets the crossroad the player is heading to, then the player's current one, then
			// the one closest to the player, skipping any that equal the mouse's own crossroad.
			if (_crossRoadToMoveToo == null || _crossRoadToMoveToo == CurrentCrossRoad)
			{
				_crossRoadToMoveToo = GameSystem.Player.CurrentCrossRoad;
				if (_crossRoadToMoveToo == null || _crossRoadToMoveToo == CurrentCrossRoad)
				{
					_crossRoadToMoveToo = GameSystem.GetClosestCrossRoad(GameSystem.Player.transform.position, true);
				}
			}
			_seeker.StartPath(transform.position, _crossRoadToMoveToo.transform.position, delegate (Path newPath)
			{
				CalculatingPathToDestinationIsFinished(newPath);
			});
			return;
		}
	}

	/// <summary>
	/// Returns the first index from startIndex whose path point lies on a crossroad, or -1 when
	/// there is no path or no such point.
	/// </summary>
	int GetNextNodeOnPathIfPossible(int startIndex, Path path)
	{
		if(path ==  null)
        {
			return -1;
        }

		for (int i = startIndex; i < path.path.Count; i++)
		{
			Vector3 positionToTest = path.vectorPath[i];
			AnimalCatcherCrossRoad crossRoad = GameSystem.GetCrossRoadOnThisPosition(positionToTest);
			if (crossRoad != null)
			{
				return i;
			}
		}
		return -1;
	}

	bool IsMouseSmart() { return Random.Range(0f, 1f) < intelligence; }

	/// <summary>
	/// Resumes movement and faces the sprite along the dominant axis: right -90, left 90, up 0,
	/// down 180. Equal axes count as vertical.
	/// </summary>
	void CalculatedNewPathForMouse()
	{
		_onPath = true;
		var direction = _positionToMoveToo - transform.position;
		if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
		{
			if (direction.x > 0)
			{
				_visualPartMouse.rotation = Quaternion.Euler(0, 0, -90);
			}
			else
			{
				_visualPartMouse.rotation = Quaternion.Euler(0, 0, 90);
			}
		}
		else
		{
			if (direction.y > 0)
			{
				_visualPartMouse.rotation = Quaternion.Euler(0, 0, 0);
			}
			else
			{
				_visualPartMouse.rotation = Quaternion.Euler(0, 0, 180);
			}
		}
	}

	void GetNextRandomCrossRoadThatIsNotTheCenter(AnimalCatcherGameSystem.Direction inverseDirectionWentIn)
	{
		_crossRoadToMoveToo = CurrentCrossRoad.GetRandomNeighbouringCrossRoadThatIsNotCenterOrInGivenDirection(inverseDirectionWentIn);
		_positionToMoveToo = _crossRoadToMoveToo.transform.position;
	}

	void CalculatingPathToDestinationIsFinished(Path newPath)
	{
		// Starts at index 1, skipping the path's first point.
		int nextNode = GetNextNodeOnPathIfPossible(1, newPath);
		if (nextNode > 0)
		{
			_positionToMoveToo = newPath.vectorPath[nextNode];
		}
		var directionWentIn = GameSystem.ChangeVectorInDirection(_positionToMoveToo - transform.position);
		// A path that would reverse the mouse, or that has no crossroad on it, is dropped. The
		// mouse continues the old path if it can, otherwise it takes a random non-reversing
		// neighbour or the closest crossroad.
		if (directionWentIn == _inverseDirection || nextNode < 0)
		{
			if(_currentPath != null && _currentNode > 0)
            {
				_currentNode = GetNextNodeOnPathIfPossible(_currentNode + 1, _currentPath);
				if (_currentNode > 0)
				{
					_positionToMoveToo = _currentPath.vectorPath[_currentNode];
					CalculatedNewPathForMouse();
					return;
				}
			}
			_crossRoadToMoveToo = CurrentCrossRoad == null
				? GameSystem.GetClosestCrossRoad(transform.position, true)
				: CurrentCrossRoad.GetRandomNeighbouringCrossRoadThatIsNotCenterOrInGivenDirection(_inverseDirection);
			_positionToMoveToo = _crossRoadToMoveToo.transform.position;
			CalculatedNewPathForMouse();
			return;
		}
		_pathRecalculationDelay = _timeBeforePathRecalculationIsPossible;
		_currentPath = newPath;
		_currentNode = nextNode;
		CalculatedNewPathForMouse();
	}

	/// <summary>
	/// Halts movement until the Seeker callback provides a target.
	/// </summary>
	public void GoToClosestCrossRoad()
	{
		_onPath = false;
		var closestCrossRoad = GameSystem.GetClosestCrossRoad(transform.position, true);
		_seeker.StartPath(transform.position, closestCrossRoad.transform.position, CalculatingPathToDestinationIsFinished);
	}

	/// <summary>
	/// Clearing the path and crossroad makes the next arrival look up its crossroad again.
	/// </summary>
	public void MoveToPosition(Vector3 position)
    {
		_currentPath = null;
		CurrentCrossRoad = null;
		_positionToMoveToo = position;
		_previousPos = transform.position;
		_inverseDirection = GameSystem.ChangeVectorInDirection(_previousPos - transform.position);
		CalculatedNewPathForMouse();
    }
}
