/*
 * Runs one round of the game. Awake spawns the player, loads the scene parameters (or a copy of
 * the defaults) and shares them with the common panel. PreInstructionUpdate walks through the
 * hold-and-release instructions, then starts the player, the obstacle generator and, in story
 * mode, the end goal. Deaths, wins and losses each wait one second before acting. Each restart
 * goes through ResetGame, which resets player, camera, environment, obstacles and score before
 * starting the instructions again.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Responsible for handling the game.
/// </summary>
public class DeVliegendeVogelController : MonoBehaviour
{
    private readonly float DeathAndVictoryCamDelay = 1f;

    public Vector2 boundsHeight;
    public DeVliegendeVogelEnvironment environment;
    public CommonPanelController commonPanelController;
    public DeVliegendeVogelParams defaultParams;

    public DeVliegendeVogelCamera gameCamera;
    public GameObject playerPrefab;
    private DeVliegendeVogelPlayer _player;

    public DeVliegendeVogelUI ui;

    /// <summary>
    /// Static, so the best arcade score outlives this controller instance.
    /// </summary>
    private static int _highScoreSession = 0;

    public DeVliegendeVogelObstacleGenerator obstacleGenerator;
    public GameObject endGoalPrefab;
    public float distanceToEndGoal = 300f;
    private float _endGoal;
    private GameObject _placedEndGoal;

    private DeVliegendeVogelParams _gameParams;

    private static DeVliegendeVogelController _instance;

    public static DeVliegendeVogelController Instance => _instance;

    //Getters

    public bool IsStory
    {
        get { return _gameParams.IsStory; }
    }

    public bool CanShootProjectiles
    {
        get { return _gameParams.CanShootProjectiles; }
    }

    public int AmountOfEasyObstacles
    {
        get { return _gameParams.AmountOfEasyObstacles; }
    }

    public int AmountOfLives
    {
        get { return _gameParams.AmountOfLives; }
    }

    private void Awake()
    {
        _instance = this;

        // This makes x the lower bound and y the upper; for example, (5, -3) becomes (-3, 5).
        if (boundsHeight.x > boundsHeight.y)
        {
            float temp = boundsHeight.y;
            boundsHeight.y = boundsHeight.x;
            boundsHeight.x = temp;
        }

        // Spawning also hands the player to the camera, so the camera's offset is ready before any
        // LateUpdate.
        SpawnPlayer();

        _gameParams = GameController.Instance.GetSceneParam() as DeVliegendeVogelParams;

        //Test to start this scene as standalone
        if (_gameParams == null)
        {
            // The default asset is copied so that the lost lives and score written below change
            // the copy, not the asset.
            _gameParams = defaultParams != null ? Instantiate(defaultParams) : ScriptableObject.CreateInstance<DeVliegendeVogelParams>();
        }
        commonPanelController.EndGameSceneParams = _gameParams;
    }

    /// <summary>
    /// Start the game and wait for the instructions to finish.
    /// </summary>
    private void StartGame()
    {
        StartCoroutine(PreInstructionUpdate());
    }

    private void LateUpdate()
    {
        if (_gameParams.IsStory)
        {
            // The fraction is not clamped; for example, 150 of 300 gives 0.5, and it can pass 1
            // once the goal is crossed.
            ui.UpdateProgressBar(_player.DistancePassed / distanceToEndGoal);
        }
    }

    /// <summary>
    /// Called when player died.
    /// </summary>
    public void PlayerDied()
    {
        _gameParams.AmountOfLives--;
        // With the default of one life, the first death takes lives from 1 to 0 and ends the game.
        if (_gameParams.AmountOfLives <= 0)
        {
            GameOver();
        }
        else
        {
            StartCoroutine(DelayedRestart());
            ui.ShowCorrectAmountOfHearts();
        }
    }

    /// <summary>
    /// Called when player reaches the end.
    /// </summary>
    public void PlayerReachedEnd()
    {
        _gameParams.HasWon = true;
        StartCoroutine(DelayedVictory());
    }

    /// <summary>
    /// Show game over screen.
    /// </summary>
    private void GameOver()
    {
        _gameParams.HasWon = false;
        StartCoroutine(DelayedGameOver());
    }

    private IEnumerator DelayedGameOver()
    {
        yield return new WaitForSeconds(DeathAndVictoryCamDelay);
        commonPanelController.GameOver();
    }

    private IEnumerator DelayedRestart()
    {
        yield return new WaitForSeconds(DeathAndVictoryCamDelay);
        ResetGame();
    }

    private IEnumerator DelayedVictory()
    {
        yield return new WaitForSeconds(DeathAndVictoryCamDelay);
        commonPanelController.GameWon();
    }

    private IEnumerator PreInstructionUpdate()
    {
        // A button still held from before is ignored; the player must first release it, then press
        // to start flying, then release to start the run.
        while (Input.GetMouseButton(0))
        {
            yield return null;
        }
        ui.ShowHoldInstruction();

        while (!Input.GetMouseButtonDown(0))
        {
            yield return null;
        }
        _player.StartFlying();
        ui.ShowReleaseInstruction();

        while (!Input.GetMouseButtonUp(0))
        {
            yield return null;
        }
        // Distance is counted and obstacles start only after the release, measured from where the
        // player is at that moment.
        _player.StartRecordingDistance();

        obstacleGenerator.StartGeneratingObstacles(_player.transform.position.x);

        if (_gameParams.IsStory)
        {
            // The goal sits distanceToEndGoal ahead, and the generator is told its x so it stops
            // placing obstacles past it.
            _endGoal = _player.transform.position.x + distanceToEndGoal;
            _placedEndGoal = Instantiate(endGoalPrefab, new Vector3(_endGoal, 0f, 0f), Quaternion.identity);
            _placedEndGoal.transform.parent = transform;
            obstacleGenerator.SetEndGoal(_endGoal);
        }

        if (_gameParams.CanShootProjectiles)
        {
            ui.ShowProjectileInstruction();
        }
        else
        {
            ui.HideInstruction();
        }

    }

    private void SpawnPlayer()
    {
        GameObject player = Instantiate(playerPrefab, Vector3.zero, Quaternion.identity);
        _player = player.GetComponent<DeVliegendeVogelPlayer>();
        _player.Reset();
        _player.controller = this;
        _player.transform.parent = transform;

        gameCamera.SetPlayer(_player);
    }

    /// <summary>
    /// Adds score.
    /// </summary>
    /// <param name="amount">Amount of score given.</param>
    /// <param name="xLocationForScore">XLocation score should display. Only for arcade mode.</param>
    public void AddScore(int amount, float xLocationForScore)
    {
        _gameParams.Score += amount;
        UpdateScores();

        // In arcade mode the floating score text appears at the given x and at the player's
        // height.
        if (!_gameParams.IsStory)
        {
            Vector3 pos = _player.transform.position;
            pos.x = xLocationForScore;
            ui.CreateScoreText(pos, amount);
        }
    }

    /// <summary>
    /// Update shown scores.
    /// </summary>
    private void UpdateScores()
    {
        // The session best is raised only in arcade mode; in story mode the stored value is shown
        // unchanged.
        if (!_gameParams.IsStory)
        {
            _highScoreSession = Mathf.Max(_gameParams.Score, _highScoreSession);
        }
        ui.UpdateScore(_gameParams.Score.ToString(), _highScoreSession.ToString());
    }

    //Util functions

    private void ResetGame()
    {
        // Stopping happens before StartGame below, so the new instruction coroutine is not stopped
        // along with the old ones.
        StopAllCoroutines();  // Kan fouten veroorzaken als coroutines op andere plekken gestart worden.

        _player.transform.position = Vector3.zero;
        _player.transform.rotation = Quaternion.identity;
        _player.Reset();

        if (_placedEndGoal != null)
        {
            Destroy(_placedEndGoal);
        }

        ui.OnRespawn();
        gameCamera.ResetCameraPosition();
        environment.ResetEnvironment();
        obstacleGenerator.DestroyAllObstacles();

        // The score starts over at zero with each life.
        _gameParams.Score = 0;
        UpdateScores();

        StartGame();
    }

    private void OnDestroy()
    {
        // This clears the static handle so Instance does not point at a destroyed controller.
        _instance = null;
    }
}
