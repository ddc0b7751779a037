/*
 * Runs the sheep-catching game. Each level configures the bed spawner for white sheep and the
 * hatch spawner for black sheep, then tallies sheep through IncreaseScore and LoseLive. In story
 * mode, levels come from levelData in order, and the score is shown against the total sheep of all
 * levels. In arcadia mode, the first entry is reused and grows every wave. A level with an
 * instruction key waits for CloseInstructions before it starts. The score lives in a GameParams
 * that is shared with the common panel. The game ends with GameWon after the last story level, or
 * GameOver when the three lives are gone.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lornevel;
using Lornevel.Loca;

/// <summary>
/// Holds per-level settings that StartLevel reads. In arcadia mode the same instance is changed
/// every wave, so the changes stay in levelData[0].
/// </summary>
[System.Serializable]
public class DreamCatcherLevelData
{
    public string levelName;
    [Header("Values")]
    public int whiteSheep;
    public int blackSheep;

    [Header("Goals")]
    public List<Transform> whiteGoals;
    public Transform blackGoal;

    [Header("Instructions")]
    public bool showBedHelp = false;
    public bool showHatchHelp = false;
    public string instructionCopyKey;
    public string[] instructionCopyArgs;
    public Sprite instructionImage;

    [Header("Highscore Mode Settings")]
    //Minimum and maximum added sheep per wave. These should not be equal for more random gameplay
    public int minimumAddedSheepPerWave;
    /// <summary>
    /// Random.Range with ints leaves out the maximum, so the default of 5 adds at most 4 sheep per
    /// wave.
    /// </summary>
    public int maximumAddedSheepPerWave = 5;

    /// <summary>
    /// The number of seconds between spawns, passed to secondBetweenSpawnedSheep. Arcadia waves
    /// lower it.
    /// </summary>
    public float whiteSpawnRate = 1.0f;
    public float blackSpawnRate = 1.0f;
    //Minimum and maximum of spawn rate speeding up. The values you declare here a subtracted with the original spawning times.
    public float minimumSpawnSpeedUpPerWave;
    /// <summary>
    /// The float Random.Range includes both ends, so each wave can cut up to this much from the
    /// wait.
    /// </summary>
    public float maximumSpawnSpeedUpPerWave = 0.05f;
}

public class DreamsController : MonoBehaviour
{
    public CommonPanelController commonUI;
    public CatchingDreamMode Mode;
    public Bedtrigger bed;
    public Hatch[] hatches;
    public SheepSpawnManager hatchSpawner;
    public List<DreamCatcherLevelData> levelData;

    private int currentLevel;
    private DreamCatcherLevelData currentLevelData;

    public Image[] livesTexArray;

    public Text scoreLabel;
    public GameObject floatingScore;
    public GameObject lostLife;
    public Transform floatingScoreCanvas;

    public GameObject instructionPanel;
    public Text instructionText;
    public Image instructionImage;

    /// <summary>
    /// The three lives match livesTexArray indices 2, 1 and 0, which are hidden in that order.
    /// </summary>
    int lives = 3;
    int amountOfSheepInLevel;
    int maxScore;

    GameParams _gameParams;

    public bool HasFinishedTutorial2 { get; set; }
    public bool GameInProgress { get; set; }

    public enum CatchingDreamMode
    {
        STORY,
        ARCADIA
    }

    void Awake()
    {
        GameInProgress = false;
    }

    void StartGame()
    {
       //retrieve the gameparams from our GameController.
       _gameParams = MonoSingleton<GameController> .Instance.GetSceneParam() as GameParams;
       if (_gameParams == null)
         _gameParams = ScriptableObject.CreateInstance<GameParams>();

        commonUI.EndGameSceneParams = _gameParams;
        
        if (Mode == CatchingDreamMode.STORY)
        {
            foreach (var level in levelData)
            {
                // maxScore adds up the sheep of every story level. For example, levels with 3+0
                // and 4+2 sheep give 9.
                maxScore += level.whiteSheep + level.blackSheep;
            }
            scoreLabel.text = string.Format("{0}/{1}", _gameParams.Score, maxScore);
        }
        else
        {
            scoreLabel.text = _gameParams.Score.ToString();
        }

        LoadLevel();
    }

    public void CloseInstructions()
    {
        StartLevel();
        instructionPanel.gameObject.SetActive(false);
    }

    //Load level
    public void LoadLevel()
    {
        GameInProgress = false;
        if (Mode == CatchingDreamMode.STORY)
        {
            // currentLevel only moves forward in IncreaseScore.
            currentLevelData = levelData[currentLevel];
        }
        else
        {
            // The first arcadia wave uses levelData[0] as it is; later waves grow that same
            // object.
            if (currentLevelData == null)
            {
                currentLevelData = levelData[0];
            }
            else
            {
                GenerateNextLevel();
            }
        }

        // With no instruction key the level starts at once; otherwise StartLevel waits for
        // CloseInstructions.
        if (string.IsNullOrEmpty(currentLevelData.instructionCopyKey))
        {
            StartLevel();
        }
        else
        {
            ShowInstructions();
        }
    }

    void GenerateNextLevel()
    {
        var amountOfSheepToAdd = Random.Range(currentLevelData.minimumAddedSheepPerWave, currentLevelData.maximumAddedSheepPerWave);
        var desiredWhiteRatio = Random.Range(0.0f, 1.0f);
        // For example, with 4 sheep to add and a ratio of 0.6, Round(2.4) gives 2 white sheep and
        // the remaining 2 are black.
        var whiteSheepToAdd = (int)Mathf.Round(amountOfSheepToAdd * desiredWhiteRatio);
        var blackSheeptoAdd = amountOfSheepToAdd - whiteSheepToAdd;

        currentLevelData.whiteSheep += whiteSheepToAdd;
        currentLevelData.blackSheep += blackSheeptoAdd;

        var whiteWaitTimeDifference = Random.Range(currentLevelData.minimumSpawnSpeedUpPerWave, currentLevelData.maximumSpawnSpeedUpPerWave);
        var blackWaitTimeDifference = Random.Range(currentLevelData.minimumSpawnSpeedUpPerWave, currentLevelData.maximumSpawnSpeedUpPerWave);
        currentLevelData.whiteSpawnRate -= whiteWaitTimeDifference;
        currentLevelData.blackSpawnRate -= blackWaitTimeDifference;
        // Lowering the rates shortens the wait between spawns, and the clamp keeps it from going
        // below zero.
        currentLevelData.whiteSpawnRate = currentLevelData.whiteSpawnRate < 0 ? 0 : currentLevelData.whiteSpawnRate;
        currentLevelData.blackSpawnRate = currentLevelData.blackSpawnRate < 0 ? 0 : currentLevelData.blackSpawnRate;

        //Generating the next infinite level is not possible for the instructions, so for now these are just cleared.
        currentLevelData.instructionCopyKey = null;
        currentLevelData.instructionCopyArgs = null;
        currentLevelData.instructionImage = null;
    }

    public void ShowInstructions()
    {
        // string.Format fills the localized text's placeholders from instructionCopyArgs. The
        // image stays as it was when the level has none.
        instructionText.text = string.Format(TextLocalization.Get(currentLevelData.instructionCopyKey), currentLevelData.instructionCopyArgs);
        instructionPanel.gameObject.SetActive(true);
        if (instructionImage != null && currentLevelData.instructionImage != null)
        {
            instructionImage.sprite = currentLevelData.instructionImage;
        }
    }

    public void StartLevel()
    {
        bed.sheepSpawner.maxNumberSpawnedSheep = currentLevelData.whiteSheep;
        bed.sheepSpawner.secondBetweenSpawnedSheep = currentLevelData.whiteSpawnRate;
        bed.sheepSpawner.goalPoints = currentLevelData.whiteGoals;
        // A level without a black goal passes Vector3.zero.
        bed.sheepSpawner.blackGoal =  (currentLevelData.blackGoal != null) ? currentLevelData.blackGoal.position : Vector3.zero;
        ShowArrow();

        hatchSpawner.maxNumberSpawnedSheep = currentLevelData.blackSheep;
        hatchSpawner.secondBetweenSpawnedSheep = currentLevelData.blackSpawnRate;
        // The hatch spawner gets the same whiteGoals list object as the bed.
        hatchSpawner.goalPoints = currentLevelData.whiteGoals;
        hatchSpawner.blackGoal =  (currentLevelData.blackGoal != null) ? currentLevelData.blackGoal.position : Vector3.zero;

        foreach (var hatch in hatches)
        {
            // Hatches open only on levels that have black sheep.
            hatch.OpenHatch(currentLevelData.blackSheep > 0);
        }

        if (currentLevelData.whiteSheep > 0) {
          bed.sheepSpawner.StartSpawning();
        }

        if (currentLevelData.blackSheep > 0) {
          hatchSpawner.StartSpawning();
        }
        // The level ends after IncreaseScore has been called this many times. LoseLive does not
        // lower this count.
        amountOfSheepInLevel = currentLevelData.whiteSheep + currentLevelData.blackSheep;

        GameInProgress = true;
    }

    public void IncreaseScore(Vector3 sheepPosition)
    {
        amountOfSheepInLevel--;
        
        _gameParams.Score += 1;
        if (Mode == CatchingDreamMode.STORY)
        {
            scoreLabel.text = string.Format("{0}/{1}", _gameParams.Score, maxScore);
        }
        else
        {
            scoreLabel.text = _gameParams.Score.ToString();
        }

        if (floatingScore != null && floatingScoreCanvas != null)
        {
            var spawned = floatingScore.Spawn(floatingScoreCanvas, sheepPosition);
            spawned.GetComponent<FloatingScore>().Appear(1);
        }

        // In arcadia mode the next wave always loads. In story mode, going past the last entry
        // wins the game.
        if (amountOfSheepInLevel <= 0)
        {
            currentLevel += 1;

            if(Mode == CatchingDreamMode.ARCADIA)
            {
                LoadLevel();
                return;
            }
            if (currentLevel < levelData.Count)
            {
                LoadLevel();
            }
            else
            {
                GameWon();
            }
        }
    }

    public void LoseLive(Vector3 sheepPosition)
    {
        // Calls that arrive after the game is lost return early, so the index never drops below
        // zero.
        if (lives == 0)
        {
            return;
        }

        lives--;

        // Icons are hidden from the end, so the first miss hides index 2.
        livesTexArray[lives].enabled = false;

        if (lives == 0)
        {
            GameOver();
        }
        else
        {
            if (floatingScoreCanvas != null && lostLife != null)
            {
                var spawned = lostLife.Spawn(floatingScoreCanvas, sheepPosition);
                spawned.GetComponent<FloatingFeedbackObject>().Appear();
            }
            bed.tomteAnimator.SetTrigger("LostLive");
        }
    }

    void GameWon()
    {
        _gameParams.HasWon = true;
        commonUI.SendMessage("GameWon");
        GameInProgress = false;

    }

    void GameOver()
    {
        // Only a loss sets ReportToAPI here; a win sets HasWon instead.
        _gameParams.ReportToAPI = true;
        commonUI.SendMessage("GameOver");
        Cursor.visible = true;
        bed.ZzzSprite.enabled = false;
        bed.tomteAnimator.SetBool("GameOver", true);
        GameInProgress = false;

    }

    public void ShowArrow(FlyingSheep sheep = null)
    {
        // Every arrow is cleared first, so calling this with no sheep, as StartLevel does, just
        // hides them all.
        bed.ShowArrow(false);
        foreach (var hatch in hatches){
            hatch.ShowArrow(false);
        }
        if (sheep != null)
            {
          
            // The bed arrow guides a white sheep only before the first point is scored. Otherwise,
            // hatch-help levels show the hatch arrows until HasFinishedTutorial2 is set.
            if (currentLevelData.showBedHelp && !sheep.IsBlack && _gameParams.Score == 0)
            {
                bed.ShowArrow();
            }
            else if (currentLevelData.showHatchHelp && sheep && !HasFinishedTutorial2)
            {
                foreach (var hatch in hatches) {
                  hatch.ShowArrow(true);
                }
            }
        }
    }

    internal void SpawnWhiteSheep()
    {
        bed.sheepSpawner.ForceSpawn();
    }

    void OnDestroy()
    {
        // Stops every FlyingSheep in the scene when this controller is destroyed.
        var sheepInScene = FindObjectsOfType<FlyingSheep>();
        foreach (var sheep in sheepInScene)
        {
            sheep.StopMoving();
        }
    }
} //DreamController
