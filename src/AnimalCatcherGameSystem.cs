/*
 * Runs one round of an animal-catching game. Awake spawns the player and prepares the selected
 * mode. Start loads the scene parameters and may capture a head texture before showing the startup
 * screen. ActivateGame begins the mode's spawning and hands control to the player. Mice and
 * animals register through the Add and Remove methods; scoring flows through AnimalReachedPen and
 * AddScore, and a round ends in GameWon, GameOver or GameOverAnimation, each of which reports to
 * the common panel by SendMessage. In Arcadia mode the nested ArcardiaModeSetting runs its spawn
 * coroutines on this component and reads its mouse and animal counts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class AnimalCatcherGameSystem : MonoBehaviour
{
    /// <summary>
    /// Serves two roles: in GetCrossRoadOnThisPosition it is compared with a squared distance, so a
    /// crossroad matches within about 0.316 units, while in IsOnGrid it is a per-axis tolerance of
    /// 0.1 grid cells.
    /// </summary>
    private static readonly float _crossRoadRange = 0.1f;

    private static readonly float _timeToMoveCameraToAnimalWhenGameOver = 2f;

    private static readonly float _cameraSizeWhenZoomingInOnEscapedAnimal = 2f;

    /// <summary>
    /// Used as a random range in seconds: x is the shortest and y the longest wait between
    /// staggered mouse spawns in Normal mode.
    /// </summary>
    private static readonly Vector2 _timeBetweenMouseSpawns = new Vector2(0.1f, 0.3f);

    private static readonly float _sizeGrid = 1f;

    /// <summary>
    /// Spawn point for the head studio prefab in AddPlayerHead; the instance is destroyed once its
    /// picture is taken.
    /// </summary>
    private static readonly Vector3 _studioPosition = new Vector3(0, 1000, 1000);

    /// <summary>
    /// The referee rises by this many units over refereeShakeEffectTime, while a sine wobble of
    /// refereeShakeAmount at refereeShakeSpeed radians per second is added on the y axis.
    /// </summary>
    private static readonly float refereeYOffset = 4f;
    private static readonly float refereeShakeAmount = 0.5f;
    private static readonly float refereeShakeSpeed = 100f;
    private static readonly float refereeShakeEffectTime = 0.5f;

    /// <summary>
    /// Static, so a captured head survives scene loads and is reused whenever firstScene is false.
    /// </summary>
    private static Texture2D _playerTexture;

    public bool automaticStart;
    public GameMode gameMode;
    public string NextLevel = string.Empty;

    /// <summary>
    /// Size of array is amount of mice. Value is their intelligence
    /// </summary>
    [Header("Size of array is amount of mice. Value is their intelligence")]
    [SerializeField]
    private float[] miceWithIntelligence = new float[0];

    public float GameSpeed = 1f;

    [SerializeField]
    private bool firstScene = true;

    [SerializeField]
    private int _amountOfSheep,
                _amountOfCows,
                _amountOfHorses,
                _amountOfPigs;

    public bool showLocationOfPenIfFirstAnimalIsCaught;

    [SerializeField]
    private CommonPanelController _commonPanelController;

    [SerializeField]
    private Camera _camera;

    [SerializeField]
    private AnimalCatcherStartupScreen startUpScreen;

    public Transform playerSpawnPos;
    public AnimalCatcherAnimalPen Pen;
    public AstarPath AstarPath;
    public AnimalCatcherLives Lives;
    public AnimalCatcherClock Clock;
    public Transform PathSystemObjects;

    private List<AnimalCatcherMouse> _mice = new List<AnimalCatcherMouse>();
    private List<AnimalCatcherAnimal> _animals = new List<AnimalCatcherAnimal>();
    private AnimalCatcherPlayer _player;

    public bool needsToGenerateHead = true;
    public GameObject arrowToPen;

    public GameObject playerPrefab;
    public GameObject cameraHeadStudioPrefab;
    public GameObject referee;
    public ArcardiaModeSetting ArcadiaModeSettings = new ArcardiaModeSetting();
    public List<AnimalCatcherExit> Exits = new List<AnimalCatcherExit>();

    [HideInInspector]
    public List<AnimalCatcherCrossRoad> CrossRoads = new List<AnimalCatcherCrossRoad>();

    [HideInInspector]
    public List<AnimalCatcherCrossRoad> ExitCrossRoads = new List<AnimalCatcherCrossRoad>();

    [HideInInspector]
    public List<GameObject> PathBlockers = new List<GameObject>();

    [HideInInspector]
    public AnimalCatcherCrossRoad PlayerCrossRoad;

    /// <summary>
    /// Raised by AddAnimal and lowered only by AnimalReturned; RemoveAnimal leaves it alone, so it
    /// counts additions minus returns, and reaching zero wins the round.
    /// </summary>
    private int _freeRunningAnimals = 0;

    public Camera Camera
    {
        get { return _camera; }
    }

    public AnimalCatcherPlayer Player
    {
        get { return _player; }
    }

    /// <summary>
    /// Reads _gameParams, which stays null until Start has run.
    /// </summary>
    public float Score
    {
        get { return _gameParams.Score; }
    }

    public int CurrentAmountOfMice
    {
        get { return _mice.Count; }
    }

    public int CurrentAmountOfAnimals
    {
        get { return _animals.Count; }
    }

    public bool IsGameOver { get; private set; }

    public GameObject floatingScorePrefab;
    public Transform floatingScoreCanvas;
    [SerializeField]
    AnimalCatcherSounds SoundSystem;

    /// <summary>
    /// Kept so that a new praise cancels one still waiting out its delay.
    /// </summary>
    Coroutine _praiseRoutine = null;

    private AnimalCatcherParams _gameParams;
    private float _cameraSizeStandard;
    private Vector3 _cameraStartPos;

    private bool _generatingHead;

    /// <summary>
    /// The camera size and position are stored before anything can move the camera, because
    /// ResetGame restores them. Exits and Pen receive this back reference before any mode can
    /// spawn. GameMode.Story has no case here, so choosing it throws.
    /// </summary>
    private void Awake()
    {
        IsGameOver = false;

        if (firstScene)
        {
            AnimalCatcherLives.ResetAmountOfLives();
        }

        if (arrowToPen != null)
        {
            arrowToPen.SetActive(false);
        }

        if (referee)
        {
            referee.SetActive(false);
        }

        _cameraSizeStandard = _camera.orthographicSize;
        _cameraStartPos = _camera.transform.position;

        SpawnPlayer();

        for (int i = 0; i < Exits.Count; i++)
        {
            Exits[i].GameSystem = this;
        }

        Pen.GameSystem = this;

        switch (gameMode)
        {
            case GameMode.Normal:
                PrepareNormalMode();
                break;
            case GameMode.Arcadia:
                PrepareArcadiaMode();
                break;
            case GameMode.NumberGame:
                PrepareNumberMode();
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// The cast with as yields null when the scene parameter is missing or of another type; either
    /// way a fresh AnimalCatcherParams is created. The head is awaited before StartGame so the
    /// player texture is set first.
    /// </summary>
    private IEnumerator Start()
    {
        _gameParams = GameController.Instance.GetSceneParam() as AnimalCatcherParams;

        if (_gameParams == null)
        {
            _gameParams = ScriptableObject.CreateInstance<AnimalCatcherParams>();
        }

        _commonPanelController.EndGameSceneParams = _gameParams;

        if (needsToGenerateHead)
        {
            yield return AddPlayerHead();
        }

        if (automaticStart)
        {
            yield return StartGame();
        }
    }

    /// <summary>
    /// Captures a new texture only on the first scene or when none is cached; otherwise the static
    /// texture is reused. The player is assigned the texture in both cases.
    /// </summary>
    private IEnumerator AddPlayerHead()
    {
        _generatingHead = true;

        if (firstScene || _playerTexture == null)
        {
            _generatingHead = true;
            GameObject studio = Instantiate(cameraHeadStudioPrefab, _studioPosition,
                                            Quaternion.identity);

            AnimalCatcherHeadCreator headCreator =
                studio.GetComponent<AnimalCatcherHeadCreator>();

            yield return headCreator.TakePicture();

            _playerTexture = headCreator.capturedTexture;

            Destroy(studio);
        }

        _player.playerTexture = _playerTexture;
        _generatingHead = false;
    }

    /// <summary>
    /// Polls _generatingHead once per frame and only then shows the startup screen.
    /// </summary>
    private IEnumerator StartGame()
    {
        while (_generatingHead)
        {
            yield return null;
        }

        startUpScreen.StartStartupScreen(this);
    }

    /// <summary>
    /// Spawning starts before ControlActive is set, within the same call. Story mode throws, as it
    /// does in Awake.
    /// </summary>
    public void ActivateGame()
    {
        switch (gameMode)
        {
            case GameMode.Normal:
                StartNormalMode();
                break;
            case GameMode.Arcadia:
                StartArcadiaMode();
                break;
            case GameMode.NumberGame:
                StartNumberMode();
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }

        Player.ControlActive = true;
    }

    private void StopGame()
    {
        DeactivateAllAnimalsAndMice();

        Player.ControlActive = false;
    }

    private void Next()
    {
        SceneManager.LoadScene(NextLevel);
    }

    private void Again()
    {
        StartCoroutine(ResetGame());
    }

    /// <summary>
    /// Expects Clock to be assigned. Unlike the other modes, this one resets the lives every time,
    /// whatever the value of firstScene.
    /// </summary>
    private void PrepareArcadiaMode()
    {
        Clock.gameObject.SetActive(true);
        Lives.gameObject.SetActive(true);
        AnimalCatcherLives.ResetAmountOfLives();
        Clock.ResetScore();
    }

    private void StartArcadiaMode()
    {
        ArcadiaModeSettings.StartFrequencyTimers(this);
    }

    /// <summary>
    /// Normal and Number modes prepare identically: the clock is hidden if present and the lives
    /// are shown.
    /// </summary>
    private void PrepareNormalMode()
    {
        if (Clock != null)
        {
            Clock.gameObject.SetActive(false);
        }
        Lives.gameObject.SetActive(true);
    }

    private void PrepareNumberMode()
    {
        if (Clock != null)
        {
            Clock.gameObject.SetActive(false);
        }
        Lives.gameObject.SetActive(true);
    }

    /// <summary>
    /// Mice arrive over time through the coroutine overload. The inspector counts are copied onto
    /// the pen before it starts spawning.
    /// </summary>
    private void StartNormalMode()
    {
        StartCoroutine(SpawnMouses(miceWithIntelligence, _timeBetweenMouseSpawns));

        Pen.AmountOfCows = _amountOfCows;
        Pen.AmountOfHorses = _amountOfHorses;
        Pen.AmountOfPigs = _amountOfPigs;
        Pen.AmountOfSheep = _amountOfSheep;

        Pen.StartSpawningOfAnimals();
    }

    /// <summary>
    /// Uses the synchronous overload, so every mouse is requested in this frame; the loop then
    /// sends each mouse registered in _mice to its nearest crossroad.
    /// </summary>
    private void StartNumberMode()
    {
        SpawnMouses(miceWithIntelligence);
        Pen.SpawnNumbers();

        for(int i = 0; i < _mice.Count; i++)
        {
            _mice[i].GoToClosestCrossRoad();
        }
    }

    /// <summary>
    /// The player is parented under this object and receives the back reference before any other
    /// method uses Player.
    /// </summary>
    private void SpawnPlayer()
    {
        GameObject playerGameObject = Instantiate(playerPrefab, playerSpawnPos.position, Quaternion.identity);
        _player = playerGameObject.GetComponent<AnimalCatcherPlayer>();
        _player.transform.parent = transform;
        Player.gameSystem = this;
    }

    /// <summary>
    /// Order matters: old entities are destroyed, a new player is spawned and given its head, the
    /// arrow is hidden, the camera values saved in Awake are restored, and then the startup screen
    /// shows again. The score and _gameParams are not reset.
    /// </summary>
    private IEnumerator ResetGame()
    {
        IsGameOver = false;
        DeleteAllAnimalsMice();

        if (Player)
        {
            Destroy(Player.gameObject);
        }
        SpawnPlayer();

        if (needsToGenerateHead)
        {
            yield return AddPlayerHead();
        }

        if (arrowToPen)
        {
            arrowToPen.SetActive(false);
        }

        _camera.transform.position = _cameraStartPos;
        _camera.orthographicSize = _cameraSizeStandard;

        yield return StartGame();
    }

    /// <summary>
    /// Draws exits without replacement and refills the pool when it runs empty. With 3 exits and 5
    /// mice, the first 3 mice use distinct exits and the last 2 use two distinct exits from a fresh
    /// pool. Exits must be non-empty whenever mice is non-empty. A random wait follows every spawn,
    /// including the last.
    /// </summary>
    public IEnumerator SpawnMouses(float[] mice, Vector2 timeBetweenSpawns)
    {
        var possibleExits = new List<AnimalCatcherExit>();

        for (int i = 0; i < mice.Length; i++)
        {
            if (possibleExits.Count <= 0)
            {
                possibleExits = Exits.ToList();
            }

            int randomIndex = Random.Range(0, possibleExits.Count);
            AnimalCatcherExit exit = possibleExits[randomIndex];
            possibleExits.RemoveAt(randomIndex);

            exit.SpawnMouse(mice[i]);

            yield return new WaitForSeconds(Random.Range(timeBetweenSpawns.x, timeBetweenSpawns.y));
        }
    }

    /// <summary>
    /// Same exit selection as the coroutine overload, but every mouse spawns in this frame with no
    /// waits.
    /// </summary>
    public void SpawnMouses(float[] mice)
    {
        var possibleExits = new List<AnimalCatcherExit>();

        for (int i = 0; i < mice.Length; i++)
        {
            if (possibleExits.Count <= 0)
            {
                possibleExits = Exits.ToList();
            }

            int randomIndex = Random.Range(0, possibleExits.Count);
            AnimalCatcherExit exit = possibleExits[randomIndex];
            possibleExits.RemoveAt(randomIndex);

            exit.SpawnMouse(mice[i]);
        }
    }

    /// <summary>
    /// Picks the exit with replacement, so repeated calls can reuse the same exit.
    /// </summary>
    public void SpawnMouse(float intelligence)
    {
        Exits[Random.Range(0, Exits.Count)].SpawnMouse(intelligence);
    }

    /// <summary>
    /// Classifies a vector by its dominant axis. When abs(x) equals abs(y), the vertical branch
    /// wins, so a zero vector gives Up. For example, (3, -5) gives Down and (-4, 2) gives Left.
    /// </summary>
    public Direction ChangeVectorInDirection(Vector3 vector)
    {
        if (Mathf.Abs(vector.x) > Mathf.Abs(vector.y))
        {
            if (vector.x < 0)
            {
                return Direction.Left;
            }
            return Direction.Right;
        }
        if (vector.y < 0)
        {
            return Direction.Down;
        }
        return Direction.Up;
    }

    /// <summary>
    /// Animals already released toward the pen are scored one by one. Otherwise, only the first
    /// animal following the player counts; when it arrives, the rest of the chain moves to
    /// AnimalsGoingToThePen and each of them is scored on its own arrival.
    /// </summary>
    public void AnimalReachedPen(AnimalCatcherAnimal animal, AnimalCatcherAnimalPen pen)
    {
        foreach (var animalInfo in _player.AnimalsGoingToThePen)
        {
            if (animalInfo.animal == animal)
            {
                animalInfo.animal.ConfirmReachedPen(pen);

                AddScore(animal.Score);

                // The return right after Remove keeps the foreach from continuing over the
                // modified list.
                _player.AnimalsGoingToThePen.Remove(animalInfo);

                return;
            }
        }

        if (_player.AnimalsFollowingPlayer.Count == 0)
        {
            return;
        }

        if (_player.AnimalsFollowingPlayer[0].animal != animal)
        {
            return;
        }

        _player.AnimalsFollowingPlayer[0].animal.ConfirmReachedPen(pen);
        _player.AnimalsFollowingPlayer.RemoveAt(0);

        _player.AnimalsGoingToThePen.AddRange(_player.AnimalsFollowingPlayer);

        _player.AnimalsFollowingPlayer.Clear();

        AddScore(animal.Score);
    }
    /// <summary>
    /// Requires _gameParams, so it must not run before Start. Convert.ToInt16 throws
    /// OverflowException for amounts outside the short range.
    /// </summary>
    public void AddScore(int amount)
    {
        _gameParams.Score += amount;
        if (floatingScorePrefab != null && floatingScoreCanvas != null)
        {
            GameObject floatingScore = floatingScorePrefab.Spawn(Vector3.zero);

            floatingScore.transform.SetParent(floatingScoreCanvas, false);

            floatingScore.GetComponent<FloatingScore>().Appear(Convert.ToInt16(amount));
        }

        // Each score in Arcadia raises GameSpeed by 0.05. Praise triggers when amount reaches half
        // of MaxAnimals; the integer division already rounds down, so MaxAnimals 10 needs 5 and
        // MaxAnimals 7 needs 3.
        if (gameMode == GameMode.Arcadia)
        {
            GameSpeed += 0.05f;
            if (amount >= Mathf.Floor(ArcadiaModeSettings.MaxAnimals / 2))
            {
                if (_praiseRoutine != null)
                {
                    StopCoroutine(_praiseRoutine);
                }
                _praiseRoutine = StartCoroutine(PlayPraiseAudio(amount));
            }
        }
    }

    /// <summary>
    /// Waits one second, then asks for the top praise only when amount equals MaxAnimals.
    /// SoundSystem must be assigned here, because this path has no null check.
    /// </summary>
    IEnumerator PlayPraiseAudio(float amount)
    {
        yield return new WaitForSeconds(1.0f);
        SoundSystem.PlayPraise(amount == ArcadiaModeSettings.MaxAnimals);
    }

    public void ResetScore()
    {
        _gameParams.Score = 0;
    }

    public Direction GetInverseDirection(Direction direction)
    {
        switch (direction)
        {
            case Direction.Up:
                return Direction.Down;
            case Direction.Right:
                return Direction.Left;
            case Direction.Down:
                return Direction.Up;
            case Direction.Left:
                return Direction.Right;
            default:
                throw new ArgumentOutOfRangeException("direction", direction, null);
        }
    }

    /// <summary>
    /// First finds the earliest eligible crossroad, skipping centers when notCenter is true, and
    /// returns null if none exists. The scan then continues from that index using squared distances
    /// that include z, so ties keep the earlier entry.
    /// </summary>
    public AnimalCatcherCrossRoad GetClosestCrossRoad(Vector3 position, bool notCenter)
    {
        if (CrossRoads.Count <= 0)
        {
            return null;
        }

        AnimalCatcherCrossRoad closestCrossRoad = null;
        int i = 0;
        for(i = 0; i< CrossRoads.Count;i++)
        {
            if (!CrossRoads[i].IsCenter || !notCenter)
            {
                closestCrossRoad = CrossRoads[i];
                break;
            }
        }

        if (closestCrossRoad == null)
        {
            return null;
        }

        float closestDistance = (closestCrossRoad.transform.position - position).sqrMagnitude;

        for (; i < CrossRoads.Count; i++)
        {
            var newDistance = (CrossRoads[i].transform.position - position).sqrMagnitude;
            if (newDistance < closestDistance)
            {
                if (!CrossRoads[i].IsCenter || !notCenter)
                {
                    closestCrossRoad = CrossRoads[i];
                    closestDistance = newDistance;
                }
            }
        }

        return closestCrossRoad;
    }

    /// <summary>
    /// Positions off the grid are rejected first. Matching ignores z, and the first crossroad in
    /// list order whose squared xy distance is below _crossRoadRange is returned.
    /// </summary>
    public AnimalCatcherCrossRoad GetCrossRoadOnThisPosition(Vector3 position)
    {
        if (!IsOnGrid(position))
        {
            return null;
        }

        for (int i = 0; i < CrossRoads.Count; i++)
        {
            var distance = (CrossRoads[i].transform.position - position);
            distance.z = 0f;

            float sqareMagnitude = distance.sqrMagnitude;

            if (sqareMagnitude < _crossRoadRange)
            {
                return CrossRoads[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Measures each axis's distance to the nearest grid multiple. For example, with a grid of 1,
    /// an x of 2.08 is 0.08 off and passes, while 2.15 is 0.15 off and fails. z is ignored, and
    /// position is a struct copy, so the caller's value is unchanged.
    /// </summary>
    public bool IsOnGrid(Vector3 position)
    {
        position.x /= _sizeGrid;
        position.y /= _sizeGrid;

        float xDiff = Mathf.Abs(position.x - Mathf.Round(position.x));
        float yDiff = Mathf.Abs(position.y - Mathf.Round(position.y));
        float needeAccuracy = _crossRoadRange / _sizeGrid;

        return !(xDiff > needeAccuracy || yDiff > needeAccuracy);
    }

    public AnimalCatcherExit GetRandomExit()
    {
        if (Exits.Count <= 0)
        {
            return null;
        }

        return Exits[Random.Range(0, Exits.Count)];
    }

    /// <summary>
    /// Compares squared distances including z; on a tie the earlier exit in Exits is kept.
    /// </summary>
    public AnimalCatcherExit GetClosestExit(Vector3 position)
    {
        if (Exits.Count <= 0)
        {
            return null;
        }

        AnimalCatcherExit closestExit = Exits[0];
        float closestDistance = (closestExit.transform.position - position).sqrMagnitude;

        for (int i = 1; i < Exits.Count; i++)
        {
            var newDistance = (Exits[i].transform.position - position).sqrMagnitude;
            if (newDistance < closestDistance)
            {
                closestExit = Exits[i];
                closestDistance = newDistance;
            }
        }

        return closestExit;
    }

    /// <summary>
    /// arrowToPen must be assigned while the flag is set. The arrow reappears on every catch until
    /// RemoveArrowPenIfNeeded clears the flag.
    /// </summary>
    public void AnimalCaught(AnimalCatcherAnimal animal)
    {
        if (showLocationOfPenIfFirstAnimalIsCaught)
        {
            arrowToPen.SetActive(true);
        }

        PlayAnimalSound(animal.AnimalType);
    }

    public void PlayerLostAnimals()
    {
        if (showLocationOfPenIfFirstAnimalIsCaught)
        {
            arrowToPen.SetActive(false);
        }
    }

    /// <summary>
    /// Each hit starts its own referee coroutine. In Arcadia it also updates the clock.
    /// </summary>
    public void PlayerWasHit()
    {
        if(referee != null)
        {
            StartCoroutine(PlayRefereeEffect());
        }

        if (gameMode == GameMode.Arcadia)
        {
            Clock.UpdateScore();
        }
    }

    /// <summary>
    /// Rises over refereeShakeEffectTime with a wobble. Vector3.Lerp clamps t, so a final frame
    /// that overshoots stays at endPos plus wobble. The remaining wait makes the total roughly
    /// AnimalCatcherPlayer.StunnedLength before the referee snaps back and hides.
    /// </summary>
    IEnumerator PlayRefereeEffect()
    {
        referee.SetActive(true);

        Vector3 startPos = referee.transform.position;
        Vector3 endPos = startPos;
        endPos.y += refereeYOffset;

        float time = 0;
        while (time < refereeShakeEffectTime)
        {
            time += Time.deltaTime;
            var newPos = Vector3.Lerp(startPos, endPos, time / refereeShakeEffectTime);
            newPos.y += Mathf.Sin(refereeShakeSpeed * time) * refereeShakeAmount;
            referee.transform.position = newPos;
            yield return null;
        }

        yield return new WaitForSeconds(AnimalCatcherPlayer.StunnedLength - refereeShakeEffectTime);

        referee.transform.position = startPos;

        referee.SetActive(false);
    }

    /// <summary>
    /// Clearing the flag turns off the arrow for good, so later catches no longer show it.
    /// </summary>
    public void RemoveArrowPenIfNeeded()
    {
        if(showLocationOfPenIfFirstAnimalIsCaught)
        {
            arrowToPen.SetActive(false);
            showLocationOfPenIfFirstAnimalIsCaught = false;
        }
    }

    /// <summary>
    /// Uses less-or-equal, so the round is won even if the counter drops below zero.
    /// </summary>
    public void AnimalReturned()
    {
        _freeRunningAnimals--;
        if (_freeRunningAnimals <= 0)
        {
            GameWon();
        }
    }

    #region SoundMethods
    /// <summary>
    /// All three sound helpers do nothing when SoundSystem is unassigned.
    /// </summary>
    public void PlayAnimalSound(AnimalCatcherAnimalPen.Animal animal)
    {
        if(SoundSystem != null)
        {
            SoundSystem.PlayAnimalSound(animal);
        }
    }

    public void PlayMouseSound()
    {
        if (SoundSystem != null)
        {
            SoundSystem.PlayMouseSound();
        }
    }

    public void PlayHandingInSound(float pitch)
    {
        if (SoundSystem != null)
        {
            SoundSystem.PlayHandingInSound(pitch);
        }
    }
    #endregion

    /// <summary>
    /// Records the returned animal's number in the scene parameters before the win is reported.
    /// </summary>
    public void NumberReturned(AnimalCatcherAnimal animal)
    {
        _gameParams.ChosenNumber = animal.number;

        GameWon();
    }

    public void AddMouse(AnimalCatcherMouse mouseScript)
    {
        _mice.Add(mouseScript);
    }

    public void RemoveMouse(AnimalCatcherMouse mouseScript)
    {
        _mice.Remove(mouseScript);
    }

    public void AddAnimal(AnimalCatcherAnimal animalScript)
    {
        _animals.Add(animalScript);
        _freeRunningAnimals++;
    }

    public void RemoveAnimal(AnimalCatcherAnimal animalScript)
    {
        _animals.Remove(animalScript);
    }

    /// <summary>
    /// SendMessage invokes a method named GameOver on the panel object's components. HasWon is
    /// written here so the end scene can read it from the shared parameters.
    /// </summary>
    public void GameOver()
    {
        IsGameOver = true;
        Player.ControlActive = false;
        DeactivateAllAnimalsAndMice();
        _gameParams.HasWon = false;
        _commonPanelController.SendMessage("GameOver");
    }

    /// <summary>
    /// HasWon is set true and GameWon is sent only when there is no next level; otherwise LevelOver
    /// is sent and HasWon is left untouched. IsGameOver is not changed here.
    /// </summary>
    private void GameWon()
    {
        Player.ControlActive = false;
        DeactivateAllAnimalsAndMice();

        if (string.IsNullOrEmpty(NextLevel))
        {
            _gameParams.HasWon = true;
            _commonPanelController.SendMessage("GameWon");
        }
        else
        {
            _commonPanelController.SendMessage("LevelOver");
        }
    }

    /// <summary>
    /// Disables the components rather than destroying them. Animals are null-checked because a
    /// destroyed Unity object compares equal to null. Arcadia spawning is stopped too, which does
    /// nothing if it never started.
    /// </summary>
    private void DeactivateAllAnimalsAndMice()
    {
        for (int i = 0; i < _animals.Count; i++)
        {
            if (_animals[i])
            {
                _animals[i].enabled = false;
            }
        }

        for (int i = 0; i < _mice.Count; i++)
        {
            _mice[i].enabled = false;
        }

        ArcadiaModeSettings.StopSpawning();
    }



    /// <summary>
    /// Destroy is deferred to the end of the frame, and the lists are cleared right away so no
    /// method touches the dying objects. The pen's slots and the free-running count are reset with
    /// them.
    /// </summary>
    private void DeleteAllAnimalsMice()
    {
        for (int i = 0; i < _animals.Count; i++)
        {
            if (_animals[i])
            {
                Destroy(_animals[i].gameObject);
            }
        }

        for (int i = 0; i < _mice.Count; i++)
        {
            Destroy(_mice[i].gameObject);
        }

        Pen.RemoveAnimalSlots();
        _freeRunningAnimals = 0;
        _animals.Clear();
        _mice.Clear();
    }

    /// <summary>
    /// Uses unscaledDeltaTime so the pan runs even when Time.timeScale is zero. The camera keeps
    /// its own z, and SmoothStep eases the start and end. After the loop the camera snaps to the
    /// exact target, then the game ends or LevelFailed is sent depending on the remaining lives.
    /// </summary>
    private IEnumerator GameOverAnimation(AnimalCatcherAnimal escapedAnimal)
    {
        Vector3 positionCameFrom = _camera.transform.position;
        Vector3 posToMoveTo = escapedAnimal.transform.position;
        float startCameraSize = _camera.orthographicSize;


        posToMoveTo.z = positionCameFrom.z;

        float time = 0;
        while (time < _timeToMoveCameraToAnimalWhenGameOver)
        {
            yield return null;
            time += Time.unscaledDeltaTime;

            float t = Mathf.SmoothStep(0, 1, time / _timeToMoveCameraToAnimalWhenGameOver);

            _camera.transform.position = Vector3.Lerp(positionCameFrom, posToMoveTo, t);
            _camera.orthographicSize = Mathf.Lerp(startCameraSize, _cameraSizeWhenZoomingInOnEscapedAnimal, t);
        }

        _camera.transform.position = posToMoveTo;
        _camera.orthographicSize = _cameraSizeWhenZoomingInOnEscapedAnimal;

        if (Lives.IsOutOfLives())
        {
            GameOver();
        }
        else
        {
            _commonPanelController.SendMessage("LevelFailed");
        }
    }

    /// <summary>
    /// Holds fractional spawn balances that grow with a frequency ramp; a whole mouse or animal
    /// spawns each time a balance exceeds 1.
    /// </summary>
    [Serializable]
    public class ArcardiaModeSetting
    {
        public float MinimumMouseFrequencyPerSecond = 0.05f;
        public float MaximumMouseFrequencyPerSecond = 0.5f;
        public float TimeToGetToMaxMouseFrequency = 180f;
        public float ChanceOnRandomMouse = 0.5f;
        public int MaxMice = 5;
        public float StartAmountOfMice;
        private float _currentMouseFrequency;
        private float _currentMousesToSpawn;

        public float StartAmountOfAnimals = 2f;
        public float MinimumAnimalFrequencyPerSecond = 0.1f;
        public float MaximumAnimalFrequencyPerSecond = 0.5f;
        public float TimeToGetToMaxAnimalFrequency = 600f;
        public int MaxAnimals = 10;
        private float _currentAnimalFrequency;
        private float _currentAnimalsToSpawn;
        private AnimalCatcherGameSystem _gameSystem;

        private Coroutine _spawnTimer;

        /// <summary>
        /// Start amounts are added to any leftover balance. Only the SpawnTimers handle is kept, so
        /// StopSpawning halts spawning while the two ramps run on until they reach their maximum.
        /// </summary>
        public void StartFrequencyTimers(AnimalCatcherGameSystem gameSystem)
        {
            _currentAnimalsToSpawn += StartAmountOfAnimals;
            _currentMousesToSpawn += StartAmountOfMice;
            _gameSystem = gameSystem;
            gameSystem.StartCoroutine(MouseFrequencyUpdate());
            gameSystem.StartCoroutine(AnimalFrequencyUpdate());
            _spawnTimer = gameSystem.StartCoroutine(SpawnTimers());
        }

        /// <summary>
        /// Balances grow by frequency times deltaTime only while below their cap. Spawning needs a
        /// balance strictly above 1, so StartAmountOfAnimals 2 spawns one animal at once and leaves
        /// 1.0, which must grow further before the next spawn.
        /// </summary>
        private IEnumerator SpawnTimers()
        {
            while (true)
            {
                if (_gameSystem.CurrentAmountOfMice < MaxMice)
                {
                    _currentMousesToSpawn += _currentMouseFrequency * Time.deltaTime;
                }
                if (_gameSystem.CurrentAmountOfAnimals < MaxAnimals)
                {
                    _currentAnimalsToSpawn += _currentAnimalFrequency * Time.deltaTime;
                }

                while (_currentMousesToSpawn > 1f && _gameSystem.CurrentAmountOfMice < MaxMice)
                {
                    // With probability ChanceOnRandomMouse the mouse gets intelligence 0,
                    // otherwise 1.
                    var pickRandomMouse = UnityEngine.Random.Range(0f, 1f) < ChanceOnRandomMouse;
                    if (pickRandomMouse)
                    {
                        _gameSystem.SpawnMouse(0);
                    }
                    else
                    {
                        _gameSystem.SpawnMouse(1);
                    }

                    _currentMousesToSpawn--;
                }

                while (_currentAnimalsToSpawn > 1f && _gameSystem.CurrentAmountOfAnimals < MaxAnimals)
                {
                    // The integer Random.Range excludes 3, so type is 0, 1 or 2 and the initial
                    // Sheep value is never kept.
                    var type = UnityEngine.Random.Range(0, 3);
                    var animalType = AnimalCatcherAnimalPen.Animal.Sheep;

                    switch (type)
                    {
                        case 0:
                            animalType = AnimalCatcherAnimalPen.Animal.Cow;
                            break;
                        case 1:
                            animalType = AnimalCatcherAnimalPen.Animal.Pig;
                            break;
                        case 2:
                            animalType = AnimalCatcherAnimalPen.Animal.Horse;
                            break;
                    }

                    _gameSystem.Pen.SpawnAnimal(animalType);

                    _currentAnimalsToSpawn--;
                }

                yield return null;
            }
        }

        /// <summary>
        /// Ramps linearly from minimum to maximum over TimeToGetToMaxMouseFrequency seconds; with
        /// the defaults, 90 of 180 seconds gives 0.275 mice per second. The maximum is set exactly
        /// once the loop ends.
        /// </summary>
        private IEnumerator MouseFrequencyUpdate()
        {
            float time = 0;

            while (time < TimeToGetToMaxMouseFrequency)
            {
                yield return null;
                _currentMouseFrequency = Mathf.Lerp(MinimumMouseFrequencyPerSecond, MaximumMouseFrequencyPerSecond,
                                            time / TimeToGetToMaxMouseFrequency);
                time += Time.deltaTime;
            }

            _currentMouseFrequency = MaximumMouseFrequencyPerSecond;
        }

        /// <summary>
        /// Same ramp for animals; with the defaults, 300 of 600 seconds gives 0.3 animals per
        /// second.
        /// </summary>
        private IEnumerator AnimalFrequencyUpdate()
        {
            float time = 0;

            while (time < TimeToGetToMaxAnimalFrequency)
            {
                yield return null;
                _currentAnimalFrequency = Mathf.Lerp(MinimumAnimalFrequencyPerSecond, MaximumAnimalFrequencyPerSecond,
                                            time / TimeToGetToMaxAnimalFrequency);
                time += Time.deltaTime;
            }

            _currentAnimalFrequency = MaximumAnimalFrequencyPerSecond;
        }

        /// <summary>
        /// _gameSystem is only set by StartFrequencyTimers, so in the other modes this returns at
        /// once through Unity's null check.
        /// </summary>
        public void StopSpawning()
        {
            if (!_gameSystem)
            {
                return;
            }
            if (_spawnTimer != null)
            {
                _gameSystem.StopCoroutine(_spawnTimer);
            }
        }
    }

    public enum Direction
    {
        Up,
        Right,
        Down,
        Left
    }

    /// <summary>
    /// Story is declared, but Awake and ActivateGame have no case for it and throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    public enum GameMode
    {
        Normal,
        Arcadia,
        NumberGame,
        Story
    }
}
