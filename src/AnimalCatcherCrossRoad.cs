/*
 * A node in a grid of crossroads linked by Up, Left, Right and Down references. Awake caches the
 * assigned links in Up, Right, Down, Left order and remembers a link flagged IsCenter. The random
 * queries pick one link with equal chance, optionally leaving out the centre link and one
 * direction, and return null when none remain. The links are cached in Awake, so later changes to
 * the four fields do not affect PossibleDirections.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public class AnimalCatcherCrossRoad : MonoBehaviour
{
    public bool IsCenter = false;

    public bool HasUp
    {
        get { return Up != null; }
    }

    public bool HasRight
    {
        get { return Right != null; }
    }

    public bool HasDown
    {
        get { return Down != null; }
    }

    public bool HasLeft
    {
        get { return Left != null; }
    }

    public AnimalCatcherGameSystem GameSystem;
    public AnimalCatcherCrossRoad Up, Left, Right, Down;
    private AnimalCatcherCrossRoad _connectionToCenter = null;
    private List<AnimalCatcherCrossRoad> _possibleDirections = new List<AnimalCatcherCrossRoad>();

    public List<AnimalCatcherCrossRoad> PossibleDirections
    {
        get { return _possibleDirections; }
    }

    private void Awake()
    {
        _possibleDirections = GetConnections();

        // If several neighbours are flagged IsCenter, the last one in the cached order is kept.
        for (int i = 0; i < _possibleDirections.Count; i++)
        {
            if (_possibleDirections[i].IsCenter)
            {
                _connectionToCenter = _possibleDirections[i];
            }
        }
    }

    public List<AnimalCatcherCrossRoad> GetConnections()
    {
        List<AnimalCatcherCrossRoad> ret = new List<AnimalCatcherCrossRoad>();

        if (HasUp)
        {
            ret.Add(Up);
        }

        if (HasRight)
        {
            ret.Add(Right);
        }

        if (HasDown)
        {
            ret.Add(Down);
        }

        if (HasLeft)
        {
            ret.Add(Left);
        }

        return ret;
    }

    public AnimalCatcherCrossRoad GetRandomNeighbouringCrossRoadThatIsNotCenterOrInGivenDirection(
        AnimalCatcherGameSystem.Direction impossibleDirection)
    {
        // A copy, so removing entries never changes the cached list.
        List<AnimalCatcherCrossRoad> possCroadsList = _possibleDirections.ToList();

        switch (impossibleDirection)
        {
            case AnimalCatcherGameSystem.Direction.Up:
                if (HasUp) possCroadsList.Remove(Up);
                break;

            case AnimalCatcherGameSystem.Direction.Right:
                if (HasRight) possCroadsList.Remove(Right);
                break;

            case AnimalCatcherGameSystem.Direction.Down:
                if (HasDown) possCroadsList.Remove(Down);
                break;

            case AnimalCatcherGameSystem.Direction.Left:
                if (HasLeft) possCroadsList.Remove(Left);
                break;
        }

        // The centre link is removed as well, so the result is never the centre.
        return GetRandomNeighbouringCrossRoadThatIsNotCenter(possCroadsList);
    }

    public AnimalCatcherCrossRoad GetRandomNeighbouringCrossRoadThatIsNotCenter()
    {
        return GetRandomNeighbouringCrossRoadThatIsNotCenter(_possibleDirections.ToList());
    }

    public AnimalCatcherCrossRoad GetCrossRoadInDirection(AnimalCatcherGameSystem.Direction direction)
    {
        switch (direction)
        {
            case AnimalCatcherGameSystem.Direction.Up:
                return Up;

            case AnimalCatcherGameSystem.Direction.Right:
                return Right;

            case AnimalCatcherGameSystem.Direction.Down:
                return Down;

            case AnimalCatcherGameSystem.Direction.Left:
                return Left;
        }

        // Any Direction value other than the four handled returns null.
        return null;
    }

    private AnimalCatcherCrossRoad GetRandomNeighbouringCrossRoadThatIsNotCenter(
        List<AnimalCatcherCrossRoad> possibleCrossRoads)
    {
        // Uses Unity's object check, so an unassigned or destroyed centre link is not removed.
        if (_connectionToCenter)
        {
            possibleCrossRoads.Remove(_connectionToCenter);
        }

        if (possibleCrossRoads.Count <= 0)
        {
            return null;
        }

        // The integer Random.Range excludes its upper bound, so every remaining index is possible.
        int rand = Random.Range(0, possibleCrossRoads.Count);

        return possibleCrossRoads[rand];
    }

    /// <summary>
    /// Unlike the other queries, this one may return the centre link.
    /// </summary>
    public AnimalCatcherCrossRoad GetRandomNeighbouringCrossRoad()
    {
        if (_possibleDirections.Count <= 0)
        {
            return null;
        }

        int rand = Random.Range(0, _possibleDirections.Count);

        return _possibleDirections[rand];
    }
}
