/*
 * Places obstacles ahead of the camera during a run and recycles old ones.
 * StartGeneratingObstacles puts the first obstacle 20 units past the player and starts two
 * coroutines that, over time, shrink the gap between obstacles and widen the allowed height
 * change. Each LateUpdate fills the space up to a point just beyond the right edge of the screen,
 * until the end goal (if one is set) falls inside it. Obstacles are pooled by prefab and reused
 * once they have left the screen on the left. DestroyAllObstacles clears everything and must be
 * followed by StartGeneratingObstacles to generate again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeVliegendeVogelObstacleGenerator : MonoBehaviour
{
    /// <summary>
    /// The first obstacle is placed this far to the right of the player's x at the start of the
    /// run.
    /// </summary>
    private static readonly float _distanceFirstObstacle = 20f;
    private static readonly float ExtraDistanceFromCameraThingsNeedToGenerateAndDegenerate = 5f;

    public float startMinDistanceBetweenObstacles = 15f;
    public float startMaxDistanceBetweenObstacles = 17.5f;
    public float endMinDistanceBetweenObstacles = 5f;
    public float endMaxDistanceBetweenObstacles = 10f;
    public float timeToGoToEndObstacleDistance = 60f;

    public float startMaximumVerticalDistance = 0.25f;
    public float endMaximumVerticalDistance = 7.5f;
    public float timeToGoToEndVerticalDistance = 120f;

    public GameObject easyObstacle;
    public List<GameObject> obstacles;

    private bool _generateObstacles;
    private float _posNextObstacle;
    private float _lastHeightObstacle;
    private bool _hasCreatedObstacleWithHeight;

    /// <summary>
    /// There is one queue per prefab, in spawn order, so the front item is always the oldest
    /// obstacle of that type.
    /// </summary>
    private readonly Dictionary<GameObject, Queue<DeVliegendeVogelBaseObstacle>> _obstaclePools
        = new Dictionary<GameObject, Queue<DeVliegendeVogelBaseObstacle>>();

    private bool _hasEndGoal;
    private float _endGoal;
    private int _easyObstaclesLeft;

    private float _distanceFromCameraToGenerate;
    private float _distanceFromCameraToDegenerate;

    private float _currentMinDistance;
    private float _currentMaxDistance;
    private float _currentMaxVerticalDistance;

    private Coroutine _horizontalDistanceCoroutine;
    private Coroutine _verticalDistanceCoroutine;

    private void Awake()
    {
        // Half the screen width plus 5; for example, an aspect of 16/9 and a size of 5 give about
        // 8.89 + 5 = 13.89 units on each side of the camera.
        _distanceFromCameraToGenerate = Camera.main.aspect * Camera.main.orthographicSize + ExtraDistanceFromCameraThingsNeedToGenerateAndDegenerate;
        _distanceFromCameraToDegenerate = -(Camera.main.aspect * Camera.main.orthographicSize + ExtraDistanceFromCameraThingsNeedToGenerateAndDegenerate);
    }

    private void LateUpdate()
    {
        // This is the x ahead of the camera up to which obstacles are placed.
        float minPosForDestroy = Camera.main.transform.position.x + _distanceFromCameraToGenerate;
        GenerateObstaclesIfNeeded(minPosForDestroy);
    }

    public void SetEndGoal(float endgoal)
    {
        _endGoal = endgoal;
        // Once this is set, generation stops as soon as the generation border passes the goal.
        _hasEndGoal = true;
    }

    /// <summary>
    /// Start generating obstacles.
    /// </summary>
    /// <param name="playerXPosition">Initial player position.</param>
    public void StartGeneratingObstacles(float playerXPosition)
    {
        if(_horizontalDistanceCoroutine != null)
        {
            StopCoroutine(_horizontalDistanceCoroutine);
        }
        // StartCoroutine runs the coroutine up to its first yield right away, so the current min
        // and max gaps hold their start values before they are used below.
        _horizontalDistanceCoroutine = StartCoroutine(DecreaseHorizontalDistanceBetweenObstacles());

        if(_verticalDistanceCoroutine != null)
        {
            StopCoroutine(_verticalDistanceCoroutine);
        }
        _verticalDistanceCoroutine = StartCoroutine(DecreaseVerticalDistanceBetweenObstacles());

        _generateObstacles = true;
        _hasCreatedObstacleWithHeight = false;
        // The first obstacles are taken from the easy prefab until this count runs out.
        _easyObstaclesLeft = DeVliegendeVogelController.Instance.AmountOfEasyObstacles;

        float initialGenerationDistance = playerXPosition + _distanceFirstObstacle;
        DeVliegendeVogelBaseObstacle generatedObstacle = SpawnObstacle(initialGenerationDistance);
        PrepareObstacle(generatedObstacle);

        // The gap to the next obstacle is drawn from the current range; at the start, 15 to 17.5
        // gives a second obstacle between x = 35 and 37.5 when the player is at 0.
        _posNextObstacle = initialGenerationDistance + Random.Range(_currentMinDistance, _currentMaxDistance);
    }

    /// <summary>
    /// Prepares obstacle.
    /// </summary>
    /// <param name="obstacle">Obstacle to prepare.</param>
    public void PrepareObstacle(DeVliegendeVogelBaseObstacle obstacle)
    {
        DeVliegendeVogelFlyingObstacle flyingObstacle = obstacle as DeVliegendeVogelFlyingObstacle;
        if (flyingObstacle != null)
        {
            Vector2 heightRange = flyingObstacle.HeightRange;

            // After the first flying obstacle, the height is kept within the current vertical step
            // of the previous one; for example, a last height of 2, a step of 0.25 and a range of
            // (-3, 4) narrow to (1.75, 2.25).
            if (_hasCreatedObstacleWithHeight)
            {
                heightRange.x = Mathf.Max(_lastHeightObstacle - _currentMaxVerticalDistance, heightRange.x);
                heightRange.y = Mathf.Min(_lastHeightObstacle + _currentMaxVerticalDistance, heightRange.y);
            }
            _lastHeightObstacle = Random.Range(heightRange.x, heightRange.y);
            flyingObstacle.SetHeightObstacle(_lastHeightObstacle);
            // Other obstacle types leave _lastHeightObstacle unchanged, so the next flying
            // obstacle is compared with the last flying one.
            _hasCreatedObstacleWithHeight = true;
        }

        obstacle.PrepareObstacle();
    }

    /// <summary>
    /// Generates obstacles unto a certain X point;
    /// </summary>
    /// <param name="borderForGeneration">Maximum X position to get obstacles to.</param>
    private void GenerateObstaclesIfNeeded(float borderForGeneration)
    {
        // Nothing is placed before StartGeneratingObstacles, or once the border is past the end
        // goal.
        if (!_generateObstacles || (_hasEndGoal && borderForGeneration > _endGoal))
        {
            return;
        }

        // Several obstacles can be placed in one frame; for example, with a border of 50 and the
        // next obstacle at 45, one is placed and the position moves on by a random gap, and the
        // loop repeats while it is still below 50.
        while (_posNextObstacle < borderForGeneration)
        {
            DeVliegendeVogelBaseObstacle generatedObstacle = SpawnObstacle(_posNextObstacle);
            PrepareObstacle(generatedObstacle);

            _posNextObstacle = _posNextObstacle + Random.Range(_currentMinDistance, _currentMaxDistance);
        }
    }

    /// <summary>
    /// Generates / refreshes an object.
    /// </summary>
    /// <param name="position">Where to spawn the object.</param>
    /// <returns>A spawnable object.</returns>
    private DeVliegendeVogelBaseObstacle SpawnObstacle(float position)
    {
        Vector3 spawningPosition = new Vector3(position, 0f, 0f);

        //Determine what obstacle it is.
        GameObject obstaclePrefab = null;

        if (_easyObstaclesLeft > 0)
        {
            _easyObstaclesLeft--;
            obstaclePrefab = easyObstacle;
        }
        else
        {
            // The integer Random.Range excludes the upper bound, so any index of the list can be
            // chosen.
            obstaclePrefab = obstacles[Random.Range(0, obstacles.Count)];
        }

        //Determine if there is already an obstacleType in my list.
        Queue<DeVliegendeVogelBaseObstacle> obstaclePool;
        if (_obstaclePools.ContainsKey(obstaclePrefab))
        {
            obstaclePool = _obstaclePools[obstaclePrefab];
        }
        else
        {
            obstaclePool = new Queue<DeVliegendeVogelBaseObstacle>();
            _obstaclePools[obstaclePrefab] = obstaclePool;
        }

        DeVliegendeVogelBaseObstacle createdObstacle = null;
        if (obstaclePool.Count > 0)
        {
            // Only the oldest obstacle of this prefab is checked, and it is reused only once it
            // has fallen behind the camera's left check distance; otherwise a new one is made.
            if (obstaclePool.Peek().transform.position.x < Camera.main.transform.position.x + _distanceFromCameraToDegenerate)
            {
                createdObstacle = obstaclePool.Dequeue();
            }
        }
        if (createdObstacle == null)
        {
            GameObject createdObject = Instantiate(obstaclePrefab, spawningPosition, Quaternion.identity);
            createdObstacle = createdObject.GetComponent<DeVliegendeVogelBaseObstacle>();
            createdObstacle.controller = DeVliegendeVogelController.Instance;
            createdObstacle.transform.parent = transform;
        }
        else
        {
            // A reused obstacle is only moved; its height and pickups are set again by
            // PrepareObstacle.
            createdObstacle.transform.position = spawningPosition;
        }

        // New and reused obstacles alike go to the back of the queue, which keeps the oldest at
        // the front.
        obstaclePool.Enqueue(createdObstacle);

        return createdObstacle;
    }

    /// <summary>
    /// Decrease horizontal distance between obstacles until the point where the final distances have been reached.
    /// </summary>
    /// <returns>Enumerator.</returns>
    private IEnumerator DecreaseHorizontalDistanceBetweenObstacles()
    {
        _currentMaxDistance = startMaxDistanceBetweenObstacles;
        _currentMinDistance = startMinDistanceBetweenObstacles;

        float time = 0f;
        // The gaps go from the start values to the end values over the set time; for example, at
        // 30 of 60 seconds the range is 10 to 13.75, and Lerp clamps t if the last step
        // overshoots.
        while (time < timeToGoToEndObstacleDistance)
        {
            time += Time.deltaTime;
            float t = time / timeToGoToEndObstacleDistance;
            _currentMaxDistance = Mathf.Lerp(startMaxDistanceBetweenObstacles, endMaxDistanceBetweenObstacles, t);
            _currentMinDistance = Mathf.Lerp(startMinDistanceBetweenObstacles, endMinDistanceBetweenObstacles, t);

            yield return null;
        }
        // The handle is cleared when the coroutine finishes, so later code does not try to stop a
        // coroutine that has ended.
        _horizontalDistanceCoroutine = null;
    }

    /// <summary>
    /// Increase vertical distance between obstacle until the point where the final distance has been reached.
    /// </summary>
    /// <returns>Enumerator.</returns>
    private IEnumerator DecreaseVerticalDistanceBetweenObstacles()
    {
        _currentMaxVerticalDistance = startMaximumVerticalDistance;

        float time = 0f;
        while (time < timeToGoToEndVerticalDistance)
        {
            time += Time.deltaTime;
            float t = time / timeToGoToEndVerticalDistance;
            // The allowed height change grows; for example, at 60 of 120 seconds it is 0.25 + 0.5
            // × 7.25 = 3.875.
            _currentMaxVerticalDistance = Mathf.Lerp(startMaximumVerticalDistance, endMaximumVerticalDistance, t);

            yield return null;
        }
        _verticalDistanceCoroutine = null;
    }

    /// <summary>
    /// Destroy all active obstacles.
    /// </summary>
    public void DestroyAllObstacles()
    {
        foreach (KeyValuePair<GameObject, Queue<DeVliegendeVogelBaseObstacle>> bi in _obstaclePools)
        {
            foreach (DeVliegendeVogelBaseObstacle obs in bi.Value)
            {
                // Every pooled obstacle is destroyed, including those still on screen.
                Destroy(obs.gameObject);
            }
        }

        _obstaclePools.Clear();
        // Generation stays off until StartGeneratingObstacles is called again, which also restarts
        // both difficulty coroutines.
        _generateObstacles = false;
        _easyObstaclesLeft = DeVliegendeVogelController.Instance.AmountOfEasyObstacles;

        if (_horizontalDistanceCoroutine != null)
        {
            StopCoroutine(_horizontalDistanceCoroutine);
            _horizontalDistanceCoroutine = null;
        }

        if (_verticalDistanceCoroutine != null)
        {
            StopCoroutine(_verticalDistanceCoroutine);
            _verticalDistanceCoroutine = null;
        }
    }
}
