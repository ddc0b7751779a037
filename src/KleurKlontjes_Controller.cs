/*
 * Runs the KleurKlontjes game across scene loads. It holds the unlocked frontier, stars per level
 * and credits, and saves them to PlayerPrefs, with keys prefixed by the username when a profile
 * exists. Buttons register and get stars or locks once all 16 are in. A button loads a scene,
 * whose LevelInfo calls StartLevel. Blue clicks are counted, and the killer zone calls Win or
 * Fail. Each Win or Fail costs a credit, and at zero the common panel is told the game is over.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

public class KleurKlontjes_Controller : MonoBehaviour
{
	public bool levelEnded;

	public int credits = 3;

	/// <summary>
	/// Highest unlocked level; buttons with a greater index are locked.
	/// </summary>
	public int levelsCompleted = 1;

	public GameObject commonPanel;

	public List<KleurKlontjes_LevelButton> buttons = new List<KleurKlontjes_LevelButton>();

	public GameObject levelSelection;

	public GameObject success;

	public GameObject menuButton;

	private GameObject currentLevel;

	public Text creditLabel;

	public int currentLevelIndex { get; set; }

	public int nrOfClicks { get; set; }

	public KleurKlontjes_LevelInfo levelInfo { get; set; }

	private GameObject levelTracker;

	/// <summary>
	/// Maps each level number, 1 to 16, to the stars earned there, 0 to 3.
	/// </summary>
	Dictionary<int, int> levelList = new Dictionary<int, int>();

	private void DisableAll()
	{
		levelSelection.SetActive(false);
		success.SetActive(false);
	}	

	void OnEnable()
	{
		UnityEngine.SceneManagement.SceneManager.sceneLoaded += SceneManager_sceneLoaded;

		DisableAll();

		// The tracker survives scene loads, so finding it means the controller ran before, and the
		// level selection is shown at once.
		if (GameObject.Find("_levelTracker") == null)
		{
			levelTracker = new GameObject("_levelTracker");
			DontDestroyOnLoad(levelTracker);
		}
		else
		{			
			levelSelection.SetActive(true);
		}

		DontDestroyOnLoad(gameObject);
		DontDestroyOnLoad(commonPanel.transform.root);
		var progKey = "KleurKlontjes_Progress";

		if (Lornevel.Networking.ProfileMan.HasProfile) progKey = Lornevel.Networking.ProfileMan.Instance.Profile.Username + progKey;

		levelsCompleted = PlayerPrefs.GetInt(progKey);

		// PlayerPrefs gives 0 for a missing key, so a new player starts with level 1 unlocked.
		if (levelsCompleted == 0) levelsCompleted = 1;
		
		var scoreKey = "KleurKlontjes_Scores";

		if (Lornevel.Networking.ProfileMan.HasProfile) scoreKey = Lornevel.Networking.ProfileMan.Instance.Profile.Username + scoreKey;

		var scores = PlayerPrefsX.GetIntArray(scoreKey);
		
		for (int i = 1; i < 17; i++)
		{
			// Saved scores are used only when exactly 16 were stored, with position i-1 holding
			// level i; otherwise every level starts at 0 stars.
			levelList.Add(i, (scores.Length == 16) ? scores[i - 1] : 0);
		}
	}

    void OnDisable() {
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= SceneManager_sceneLoaded;
    }

	void SceneManager_sceneLoaded (UnityEngine.SceneManagement.Scene arg0, UnityEngine.SceneManagement.LoadSceneMode arg1)
	{
		// Cached so that Win and Restart can hide the loaded level.
		currentLevel = GameObject.Find("Level");
	}
	
	public void RegisterButton(KleurKlontjes_LevelButton button)
	{
		if (buttons.Contains(button)) return;
		
		buttons.Add(button);

		// Scores are applied once, when the sixteenth distinct button registers.
		if (buttons.Count == 16)
		{
			UpdateScores();			
		}
	}

	void UpdateScores()
	{
		foreach (var btn in buttons)
		{
			btn.SetScore(levelList[btn.index], btn.index > levelsCompleted);
		}
	}

	public void Update()
	{
		if(creditLabel != null) creditLabel.text = credits.ToString();
	}

	public void Restart()
	{		
		DisableAll();
		
		UpdateScores();

		SaveProgress();

		commonPanel.SendMessage("Restart");
		
		currentLevel.SetActive(false);
		
		levelSelection.SetActive(true);

		commonPanel.gameObject.GetComponent<CommonPanelController>().otherPanels = levelSelection.transform.parent.gameObject;		
	}

	public void StartGame()
	{
		DisableAll();

		levelSelection.SetActive(true);

		commonPanel.gameObject.GetComponent<CommonPanelController>().otherPanels = levelSelection.transform.parent.gameObject;
	}

	public int getLevelScore() {
		int score = levelList[currentLevelIndex];
		return score;
	}

	public void LoadLevel(string level)
	{
		DisableAll();
		UnityEngine.SceneManagement.SceneManager.LoadScene(level);
	}

	public void StartLevel()
	{
		levelInfo = GameObject.Find("LevelInfo").GetComponent<KleurKlontjes_LevelInfo>();
		levelEnded = false;
		nrOfClicks = 0;
	}

	public void Win()
	{
		currentLevel.SetActive(false);

		DisableAll();

		// Only winning the frontier level unlocks another: with 3 unlocked, winning level 3 makes
		// it 4, while winning level 2 leaves it at 3.
		if (currentLevelIndex == levelsCompleted) levelsCompleted++;

		RateScore();

		// levelEnded must be true before the success panel is enabled, since that panel's OnEnable
		// reads it along with the level score.
		levelEnded = true;
		success.SetActive(true);

		credits--;

		if (credits <= 0)
			GameOver(true);
		else
			commonPanel.SendMessage("LevelOver");

	}

	public void Fail()
	{
		levelEnded = true;

		credits--;
		if (credits <= 0)
			GameOver(false);
		else
			commonPanel.SendMessage("LevelFailed");
	}

	public void ReturnToSelectionMenu()
	{
		StartGame();
	}

	void LoadLevel()
	{
		DisableAll();
		// Index 5 gives "KleurKlontjes_5_2D", the same name form the level buttons build.
		var levelName = string.Format("KleurKlontjes_{0}_2D", currentLevelIndex);
		UnityEngine.SceneManagement.SceneManager.LoadScene(levelName);
    }

	public void Next()
	{
		if (currentLevelIndex < 16)
		{
			currentLevelIndex++;
		}
		else
		{
			currentLevelIndex = 1;
		}

		LoadLevel();
	}

	public void Again()
	{
		LoadLevel();
	}

	void SaveProgress()
	{
		var key = "KleurKlontjes_Progress";

		if (Lornevel.Networking.ProfileMan.HasProfile) key = Lornevel.Networking.ProfileMan.Instance.Profile.Username + key;
		
		PlayerPrefs.SetInt(key, levelsCompleted);

		var scoreKey = "KleurKlontjes_Scores";

		if (Lornevel.Networking.ProfileMan.HasProfile) scoreKey = Lornevel.Networking.ProfileMan.Instance.Profile.Username + scoreKey;

		PlayerPrefsX.SetIntArray(scoreKey, levelList.Values.ToArray());
	}

	void RateScore()
	{
		// With bestScore 4 and mediumScore 7, 4 clicks earn 3 stars, 6 earn 2 and 8 earn 1; the
		// result replaces the stored stars even when it is lower.
		if (nrOfClicks <= levelInfo.bestScore)
		{
			levelList[currentLevelIndex] = 3;
		}
		else if (nrOfClicks <= levelInfo.mediumScore)
		{
			levelList[currentLevelIndex] = 2;
		}
		else
		{
			levelList[currentLevelIndex] = 1;
		}
	
		SaveProgress();
	}

	void GameOver(bool success)
	{
		
		menuButton.SetActive(false);		
		commonPanel.SendMessage((success) ? "GameWon" : "GameOver");
	}

	void OnDestroy()
	{
		DestroyImmediate(levelTracker);           
		UnityJellySprite.ClearMaterials();
	}
}
