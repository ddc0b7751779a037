using UnityEngine;
using System.Collections;
using Anima2D;
using System.Collections.Generic;
using Lornevel;

public class OxiBellsController : MonoBehaviour
{
	#region State
	private static OxiBellsController _instance;
	private OxiBellResult _gameParams;
	private OxiBellsLevelLoader _levelLoader;
	private bool _isGameOver;
	private bool _isChangingLevel;
	private readonly WaitForSeconds _levelSpawnDelay = new WaitForSeconds(0.5f);
	private readonly WaitForSeconds _gameWinDelay = new WaitForSeconds(0.75f);

	public bool isStoryMode = true;
	public int nrOfPointsBeforeNewColor = 100;
	public int nrOfPointsBeforeNewOxi = 200;
	public int currentLevel = 0;
	public int nrOfLevels = 0;
	public int maxNrOfOxisPerRow = 5;
	public int minAmountOfOxiBells = 5;
	public int oxiBellPointValue = 50;
	public int minAmountOfColors = 3;
	/// <summary>
	/// Counts colour names minus one, so one enum member is left out of the playable colour count.
	/// </summary>
	public static int nrOfColors = System.Enum.GetNames(typeof(OxiBellsColor)).Length - 1;
	public int nrOfShotsBeforeNewRowArcadia = 5;
	public int nrOfShotsBeforeNewRowStory = 10;
	
	public CommonPanelController commonUI;
	
	public List<Sprite> bellSprites;
	public List<SpriteMesh> bellSpritesMeshes;
	public TextAsset[] story1LevelAssets;
	public TextAsset[] story2LevelAssets;
	
	public FloatingScore floatingScorePrefab;
	#endregion

	#region Components
	public OxiBellsGrid Grid { get; private set; }
	public OxiBellsStonefish Fish { get; private set; }
	public OxiBellsCanon Canon { get; private set; }
	public OxiBellsWhale Whale { get; private set; }
	public OxiBellsDolphins DolphinManager { get; private set; }
	#endregion

	#region UI
	public OxiBellsStoryUIOxi[] storyUiOxis;
	public RectTransform canvasRect;
	public Camera mainCam;
	public GameObject storyUI;
	public GameObject arcadiaUI;
	public UnityEngine.UI.Text arcadiaScoreText;
	#endregion

	#region Getters
	public int Score { get { return _gameParams.Score; } }

	public static OxiBellsController Instance
	{
		get { return _instance; }
	}
	#endregion

	private void Awake()
	{
		// Store self for global access
		_instance = this;

		// Get the component MonoBehaviors
		Grid = FindObjectOfType<OxiBellsGrid>();
		Fish = FindObjectOfType<OxiBellsStonefish>();
		Canon = FindObjectOfType<OxiBellsCanon>();
		Whale = FindObjectOfType<OxiBellsWhale>();
		DolphinManager = FindObjectOfType<OxiBellsDolphins>();
		_levelLoader = new OxiBellsLevelLoader();
	}

	/// <summary>
	/// Starts a game.
	/// </summary>
	private void StartGame()
	{
		// Get the possible metadata about the current game
		_gameParams = GameController.Instance.GetSceneParam() as OxiBellResult;

		// Create the game parameters if we didn't get a scene param object
		if (_gameParams == null)
		{
			_gameParams = new OxiBellResult();
		}
		commonUI.EndGameSceneParams = _gameParams;

		// Any point in the game other than Arcadia is treated as story mode.
		isStoryMode = (_gameParams.PointInGame != OxiBellsPointInGame.Arcadia);
		if (isStoryMode)
		{
			if (_gameParams.PointInGame == OxiBellsPointInGame.Story1)
			{
				_levelLoader._levelAssets = story1LevelAssets;
				// Holds the highest level index, not the count: three assets give 2, so levels 0
				// to 2 are played.
				nrOfLevels = story1LevelAssets.Length - 1;
				Grid.CanAddRows = false;
				// The first story has no fish and no row adding until its second level turns them
				// on.
				Fish.gameObject.SetActive(false);
			}
			else
			{
				_levelLoader._levelAssets = story2LevelAssets;
				nrOfLevels = story2LevelAssets.Length - 1;
				Grid.CanAddRows = true;
			}
			storyUI.SetActive(true);
			arcadiaUI.SetActive(false);
			Grid.CreateLevel(_levelLoader.LoadStoryLevel(currentLevel));
		}
		else
		{
			storyUI.SetActive(false);
			arcadiaUI.SetActive(true);
			Grid.CreateLevel(_levelLoader.GenerateLevel()); // generate new bell combination/level
			Grid.CanAddRows = true; // permanently true while in arcade mode
		}
		Canon.IsActive = true;
		// Broadcast directly so the dolphins load the first bell without waiting for a fish
		// arrival.
		Messenger.Broadcast(OxiBellsMessages.FishArrived);

		if (_gameParams.PointInGame == OxiBellsPointInGame.Story1)
		{
			// Set after the broadcast so the first story always starts with a blue bell.
			Canon.SetLoadedBellColor(OxiBellsColor.Blue);
		}
	}

	/// <summary>
	/// Ends the game with a loss.
	/// </summary>
	public void GameOver()
	{
		// Guard against repeated calls, so the lose animation, sound and end screen play only
		// once.
		if (!_isGameOver)
		{
			// Ensure no more stuff happens
			_isGameOver = true;
			DolphinManager.AcceptDefeat();

			// Play the lost sound
			OxiBellsAudio.PlayOneShot(OxiBellsAudioClipName.Lose);

			// Set the cursor to be visible, and tell the game result
			Cursor.visible = true;
			_gameParams.HasWon = false;
			commonUI.SendMessage("GameOver");
		}
	}

	/// <summary>
	/// Ends the game with a victory.
	/// </summary>
	public void GameWon()
	{
		// Set the cursor to be visible, and tell the game result
		Cursor.visible = true;
		_gameParams.HasWon = true;
		commonUI.SendMessage("GameWon");
	}

	private void OnDestroy()
	{
		_instance = null; // Remove reference to self
	}

	/// <summary>
	/// Moves on to the next level, or wins the game after the last one.
	/// </summary>
	public void CompleteLevel()
	{
		// Only advances while a further level index exists; at the last index the game is won
		// instead.
		if (currentLevel < nrOfLevels)
		{
			// Stops repeated completion calls during the spawn delay from queuing extra levels.
			if (!_isChangingLevel)
			{
				_isChangingLevel = true;
				// The cannon stays inactive until the new level is built, so no shots hit a grid
				// being replaced.
				Canon.IsActive = false;
				StartCoroutine(DoWaitUntilSpawnNewLevel());
			}
		}
		else
		{
			DolphinManager.BeVictorious();
			StartCoroutine(DoWaitUntilWinGame());
		}
	}

	private IEnumerator DoWaitUntilSpawnNewLevel()
	{
		yield return _levelSpawnDelay;
		// Load new level
		currentLevel++;
		Grid.CreateLevel(_levelLoader.LoadStoryLevel(currentLevel));
		Canon.NrOfShotsFired = 0;
		// Entering the second level of the first story brings in the fish and a green bell; later
		// levels only allow row adding.
		if (_gameParams.PointInGame == OxiBellsPointInGame.Story1 && currentLevel == 1)
		{
			Canon.SetLoadedBellColor(OxiBellsColor.Green);
			Fish.gameObject.SetActive(true);
		}
		else
		{
			Grid.CanAddRows = true;
		}
		Canon.IsActive = true;
		_isChangingLevel = false;
		// Play the level start sound
		OxiBellsAudio.PlayOneShot(OxiBellsAudioClipName.LevelStart);
	}

	private IEnumerator DoWaitUntilWinGame()
	{
		yield return _gameWinDelay;
		GameWon();
	}

	public void ScorePoints(int points)
	{
		// Points count only in arcade mode; zero or negative values show no floating score.
		if (!isStoryMode && points > 0)
		{
			// Add points to score
			_gameParams.Score += points;
			arcadiaScoreText.text = _gameParams.Score.ToString();

			// Create floating score object which shows and moves away
			FloatingScore floatingScore = floatingScorePrefab.Spawn(Vector3.zero);
			floatingScore.transform.SetParent(arcadiaUI.transform, false);
			floatingScore.Appear(points);
		}
	}
	
	public Sprite GetBellSprite(int index)
	{
		return bellSprites[index];
	}

	public SpriteMesh GetBellSpriteMesh(int index)
	{
		return bellSpritesMeshes[index];
	}
	
	public void SendOxiBellToUI(Vector3 startPos)
	{
		// Viewport coordinates run 0 to 1; scaling by canvas size and subtracting the height gives
		// a position measured down from the canvas top, e.g. y 0.75 on height 800 gives -200.
		Vector2 convertedPos = mainCam.WorldToViewportPoint(startPos);
		Vector2 fakePos = new Vector2(convertedPos.x * canvasRect.sizeDelta.x, (convertedPos.y * canvasRect.sizeDelta.y ) - canvasRect.sizeDelta.y);
		// One story UI Oxi per level, so the array needs at least as many entries as there are
		// levels.
		storyUiOxis[currentLevel].HangInPlace(fakePos);
	}
}
