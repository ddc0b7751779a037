/*
 * Runs the falling-ball game: a click is converted to world space and tested against 2D colliders,
 * and a hit on a BouncyBall adds a point, may explode it for its bonus and spawn a new ball at the
 * top, then refreshes the score UI. The first hit of a round starts the distraction spawner, and
 * until then GameOver calls are ignored. After GameOver, input stops and the common panel is told
 * after a fixed delay. StartGame and Again both go through StartAFreshGame, which resets score,
 * hit count and flags.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Lornevel;

public class DeVallendeVoetbalController : MonoBehaviour, ISoundEffect
{

    public CommonPanelController commonPanelController;
    public BallSpawner ballSpawner;
    public BouncyBallDistractionSpawner distractionSpawner;

    public Camera mainCamera;
    public BouncyBallScore scoreUI;

    public GameObject explosionPrefab;
    public GameObject scoreText;
    public Transform scoreTextCanvas;

    public Text instructionText;

    public AudioSource explosionSound;
    public AudioSource music;

    private float _explosionSoundBaseVolume;
    private float _musicBaseVolume;

    /// <summary>
    /// The check is a strict greater-than, so the instruction text hides on the third hit.
    /// </summary>
    private readonly int amountOfHitsForInstruction = 2;
    private readonly float gameOverDelay = 2f;


    private int _amountOfHits;
    private bool _introBounceHappened;
    private bool _gameOver;

    GameParams _gameParams;

    private void Awake()
    {
        UpdateScoreUI(0, 0);

        ObjectPoolExtensions.CreatePool(explosionPrefab, 1);

        ObjectPoolExtensions.CreatePool(scoreText, 1);



        _explosionSoundBaseVolume = explosionSound.volume;
        _musicBaseVolume = music.volume;
    }

    private void StartGame()
    {
        // The as cast yields null when the scene param is missing or of another type, and a new
        // GameParams is made instead.
        _gameParams = GameController.Instance.GetSceneParam() as GameParams;
        if (_gameParams == null)
        {
            _gameParams = ScriptableObject.CreateInstance<GameParams>();
        }
        commonPanelController.EndGameSceneParams = _gameParams;

        StartAFreshGame();
    }

    private void Again()
    {
        StartAFreshGame();
    }

    private void StartAFreshGame()
    {
        ballSpawner.SpawnFirstBall();
		UpdateScoreUI(0, 0);
       	// Stops the previous round's spawning; the spawner only restarts on the first hit of the
       	// new round.
       	distractionSpawner.Reset();
        instructionText.enabled = true;

        _gameParams.Score = _amountOfHits = 0;

        _introBounceHappened = false;
        _gameOver = false;
    }

    void Update()
    {
        // Clicks are ignored from the moment game over starts, including during the delay before
        // the panel is told.
        if (_gameOver) return;

        if (Input.GetMouseButtonDown(0))
        {
            Vector3 position = mainCamera.ScreenToWorldPoint(Input.mousePosition);
            // OverlapPoint takes a Vector2, so only x and y of the converted point are tested.
            Collider2D collider = Physics2D.OverlapPoint(position);

            if (collider != null)
            {
                BouncyBall ball = collider.GetComponent<BouncyBall>();

                if (ball != null)
                {
                    HasHitBall(ball, position);
                }
            }
        }
    }

    void HasHitBall(BouncyBall ball, Vector3 position)
    {
        if (!_introBounceHappened)
        {
            distractionSpawner.StartSpawnMechanism();
            _introBounceHappened = true;
        }



        ball.HitBall(position);
        _gameParams.Score += 1; // kicked ball
        _amountOfHits += 1;

        // Life is read after the hit and forced to 0 on explosion so the fill bar empties for the
        // next ball.
        float life = ball.Life;

        if (ball.DoesBallNeedToExplode())
        {
            // The bonus comes on top of the point for the hit, so a ball worth 8 gives 9 on that
            // click.
            _gameParams.Score += ball.score;

            ball.ExplodeBall();
            ballSpawner.SpawnBallAtTop();

            Vector3 pos = ball.transform.position;

            CreateExplosion(pos);
            CreateScoreText(pos, ball.score);

            life = 0;
        }

        UpdateScoreUI(_gameParams.Score, life);

        if (instructionText.enabled && _amountOfHits > amountOfHitsForInstruction)
        {
            instructionText.enabled = false;
        }
    }

    void UpdateScoreUI(int currentScore, float filledAmount)
    {
        scoreUI.SetScore(currentScore);
        scoreUI.SetFilled(filledAmount);
    }

    void CreateExplosion(Vector3 position)
    {
        GameObject newExplosion = ObjectPoolExtensions.Spawn(explosionPrefab, position);
        // The explosion goes back to the pool after its particle system's main duration.
        StartCoroutine(RecycleExplosion(newExplosion));

        explosionSound.PlayOneShot(explosionSound.clip);
    }

    void CreateScoreText(Vector3 position, int scoreBall)
    {
        GameObject newScoreText = ObjectPoolExtensions.Spawn(scoreText, scoreTextCanvas, position);
        newScoreText.GetComponent<FloatingScore>().Appear(scoreBall);
    }

    IEnumerator RecycleExplosion(GameObject explosion)
    {
        var main = explosion.GetComponent<ParticleSystem>().main;
        yield return new WaitForSeconds(main.duration);

        ObjectPoolExtensions.Recycle(explosion);
    }

    public void GameOver()
    {
        // Repeated floor collisions start only one coroutine, since the flag is set at once inside
        // it.
        if (_introBounceHappened && !_gameOver)
        {
            StartCoroutine(GameOverCoroutine());
        }
    }

    IEnumerator GameOverCoroutine()
    {
        // Set before the wait so Update and further GameOver calls stop immediately.
        _gameOver = true;

        yield return new WaitForSeconds(gameOverDelay);

        commonPanelController.SendMessage("GameOver");

    }

    public void SyncWithGameVolume()
    {
        // Scaled from volumes captured in Awake, so repeated syncs don't compound.
        explosionSound.volume = _explosionSoundBaseVolume * GameController.Instance.SoundEffectsMan.Volume;
        music.volume = _musicBaseVolume * GameController.Instance.SoundEffectsMan.Volume;
    }
}
