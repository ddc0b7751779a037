/*
 * Runs a four-colour board game in which a colour's score is the number of scene objects tagged
 * with it. SwitchPlayer rotates the turn from 1 to 4, skips colours without pieces or moves, hands
 * turns 2 to 4 to the CPU script and ends the game when the player to move cannot and no empty
 * field remains or no colour can move. Update pauses on Escape and reports the result to
 * commonPanel once. Time.timeScale is shared state used for pausing and fast-forwarding.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Lornevel;
using Lornevel.Networking;

public class StrategyBallsDominationGame : MonoBehaviour {

	public StrategyBallsUI ui;

	/// <summary>
	/// Cached piece counts per colour; CountScores updates the UI only when one changes.
	/// </summary>
	private int redScore;
	private int blueScore;
	private int yellowScore;
	private int greenScore;

	public GUISkin dominationSkin;

	[HideInInspector]
	public GameObject selectedField;

	public GameObject pm;

	public enum Player { p1 = 1, p2 = 2, p3 = 3, p4 = 4 };

	[HideInInspector]
	public StrategyballsDominationField fieldScript;

	[HideInInspector]
	public StrategyBallsCPUManager cpuScript;

	/// <summary>
	/// Indexed by turn number 1 to 4, so element 0 is unused and at least five entries are needed;
	/// CountPlayers only ever clears entries.
	/// </summary>
	public bool[] playersInGame;

	public bool[] cpuPlayer;
	private bool cpuCanMove = true;

	/// <summary>
	/// Current player: 1 Red, 2 Blue, 3 Yellow, 4 Green, matching the tag mapping in CanMove.
	/// </summary>
	public int turn;

	public AudioClip ballJump;
	public AudioClip ballChange;



	public bool IsGameOver { get; set; }

	public bool IsSuspended { get; set; }

	public bool[] drawScore;
	public bool winner;

	public bool gameMenu = false;

	public GameObject musicPrefab;

	/// <summary>
	/// Time scale used while the CPU plays red or once red has no pieces left.
	/// </summary>
	public float automaticAiTime;
	public float noMoveTime;

	public bool fastForwardOnNoMovesLeft = false;

	/// <summary>
	/// ll is the saved Last Level and cl a copy of CurrentLevel; SelectWinner saves Last Level only
	/// when cl is above 10.
	/// </summary>
	public int ll = 0;
	public int cl = 0;

	public readonly string[] Levelnames = {"Strategieballen","SB_Level1",
		"SB_Level2","SB_Level3","SB_Level4","SB_Level5","SB_Level6",
		"SB_Level7","SB_Level8","SB_Level9","SB_Level10",
		"SB_Level11"};
	

	public int CurrentLevel;

	public int x;
	public int y;

    public bool pause = false;

    /// <summary>
    /// Time scale in effect just before Escape paused the game.
    /// </summary>
    public float lastTime;

    public bool quit;

    public bool instructions;

    public int instructionsFirstTime = 0;

    /// <summary>
    /// Set once the result is sent, so Update sends GameWon or GameOver a single time.
    /// </summary>
    public bool endEverything = false;

    public GameObject commonPanel;

    void Awake()
	{

		turn = 1;  

		GameObject cke = GameObject.Find ("music");

		if (cke == null) {

			Instantiate (musicPrefab, new Vector3 (0, -10, 0), Quaternion.identity);
		}
		GetComponent<AudioSource> ().volume = 1;

        Time.timeScale = 1;

        // The level number is the scene name after its first eight characters, so SB_Level11 gives
        // 11.
        CurrentLevel = int.Parse(SceneManager.GetActiveScene().name.Substring(8));

    }

    void Start()
    {
		cpuScript = GameObject.Find("CPU").GetComponent< StrategyBallsCPUManager>();
        lastTime = Time.timeScale;
        ll = PlayerPrefs.GetInt("Last Level", 0);
        cl = CurrentLevel;
        instructionsFirstTime = 0;
        ui.SelectColor(0);
	}

	void Update()
	{

		// Escape freezes time and stores the previous scale; it is ignored after game over, during
		// instructions or while already paused.
		if(Input.GetKeyUp(KeyCode.Escape) && !IsGameOver && !instructions && !pause)
        {
            lastTime = Time.timeScale;
            Time.timeScale = 0;
            pause = true;
		}

        if (this.IsGameOver && !endEverything) {
            if (winner) {
                if (ProfileMan.HasProfile)
                {
                    string progressKey = "RuimteRaadsel_Progress" + ProfileMan.Instance.Profile.Username;

                    int currentProgress = PlayerPrefs.HasKey(progressKey) ? PlayerPrefs.GetInt(progressKey) : 0;

                    // Keeps the highest level reached: with 5 stored, winning level 3 leaves 5,
                    // while winning level 7 stores 8.
                    PlayerPrefs.SetInt(progressKey, Mathf.Max(currentProgress, (CurrentLevel + 1)));
                }
                commonPanel.SendMessage("GameWon");
            } else {
                commonPanel.SendMessage("GameOver");
            }
            endEverything = true;
        }
	}

	void LateUpdate()
	{

		CountScores();
    }


	/// <summary>
	/// A colour without pieces calls SwitchPlayer again for the next colour.
	/// </summary>
	public void SwitchPlayer()
	{
		cpuScript.ResetCPU();
		selectedField = null;
		CountPlayers();
		
		turn ++;
		if (turn > 4)
		{
			turn = 1;
		}
		
		if (playersInGame[turn] == true)
		{
			if (CanMove(turn))
			{
				// Turns 2 to 4 set cpuCanMove, so reaching red with it still false means no other
				// colour has taken a move since red's last human turn; the CPU then plays red at
				// automaticAiTime.
				if (turn != 1)
				{
				
						cpuScript.play = true;
						cpuCanMove = true;
				
				}
				else if (cpuCanMove == false)
				{
					Time.timeScale = automaticAiTime;
					cpuScript.play = true;
				}
				else
				{
					Time.timeScale =  1;
                    lastTime = Time.timeScale;
                    cpuCanMove = false;
				}
			}
			else
			{
				// With no move here, play passes on or the game ends with volume and time scale
				// restored.
				if(fastForwardOnNoMovesLeft && turn == 1)
				{
					Time.timeScale = noMoveTime;
				}
				// With no move for this player, play passes on while empty fields remain and some
				// colour can still move; otherwise the game ends with the winner chosen by field count.
				bool playGoesOn = IsFreeBlocks() && (CanMove(1) || CanMove(2) || CanMove(3) || CanMove(4));
				if (CountPlayers() > 1)
				{
					if (playGoesOn)
					{
						SwitchPlayer();
					}
					else
					{
						SelectWinner ();
						IsGameOver = true;
						Time.timeScale = 1;
						GetComponent<AudioSource> ().volume = 1f;
					}
				}
				else
				{
					if (playGoesOn)
					{

						SwitchPlayer();
					}
					else
					{
						SelectWinner ();
						IsGameOver = true;
						
						GetComponent<AudioSource> ().volume = 1f;
						Time.timeScale = 1;
					}
				}
			}
		}
		else
		{
			SwitchPlayer();
		}
	}

	public bool IsFreeBlocks()
	{
		
		GameObject[] emptyFields = GameObject.FindGameObjectsWithTag("empty");
		
		return emptyFields.Length > 0;
	}

	/// <summary>
	/// Each object tagged with the colour must carry a StrategyballsDominationField; the first one
	/// that can move ends the search.
	/// </summary>
	public bool CanMove(int levelPoint)
	{
		string color = string.Empty;
		switch (levelPoint){
		case 1:
			color = "Red";
			break;
		case 2:
			color = "Blue";
			break;
		case 3:
			color = "Yellow";
			break;
		case 4:
			color = "Green";
			break;
		}
		
		GameObject[] balls = GameObject.FindGameObjectsWithTag(color);
		
		foreach (GameObject ball in balls)
		{
			if (ball.GetComponent< StrategyballsDominationField>().CheckFieldMove())
			{
				return true;
			}
		}
		return false;
	}

	public void SelectWinner()
	{
		GameObject[] balls = GameObject.FindGameObjectsWithTag("Red");
		int points1 = balls.Length;
		balls = GameObject.FindGameObjectsWithTag("Blue");
		int points2 = balls.Length;
		balls = GameObject.FindGameObjectsWithTag("Yellow");
		int points3 = balls.Length;
		balls = GameObject.FindGameObjectsWithTag("Green");
		int points4 = balls.Length;

		// Red wins only with strictly more pieces than every other colour; a tie such as 10 red to
		// 10 blue counts as a loss.
		if (points1 > points2 && points1 > points3 && points1 > points4)
		{
			this.winner = true;

            if (cl > 10) {
                PlayerPrefs.SetInt("Last Level", CurrentLevel);
            }


        } else {
			this.winner = false;
		}
	}

	/// <summary>
	/// Starts at 4 and subtracts one per colour with no pieces; when red has none it also applies
	/// automaticAiTime and mutes this AudioSource.
	/// </summary>
	public int CountPlayers()
	{
		GameObject[] balls = GameObject.FindGameObjectsWithTag("Red");
		int nn = balls.Length;
		int pn = 4;
		if (nn == 0)
		{
			playersInGame[1] = false;
			Time.timeScale = automaticAiTime;
			
			GetComponent<AudioSource>().volume = 0f;
			pn--;
		}
		balls = GameObject.FindGameObjectsWithTag("Blue");
		nn = balls.Length;
		if (nn == 0)
		{
			playersInGame[2] = false;
			pn--;
		}
		balls = GameObject.FindGameObjectsWithTag("Yellow");
		nn = balls.Length;
		if (nn == 0)
		{
			playersInGame[3] = false;
			pn--;
		}
		balls = GameObject.FindGameObjectsWithTag("Green");
		nn = balls.Length;
		if (nn == 0)
		{
			playersInGame[4] = false;
			pn--;
		}
		
		return pn;
	}

	public void CountScores()
	{
		// UI slots 0 to 3 are Red, Blue, Yellow and Green, matching StrategyBallsUI.
		GameObject[] balls = GameObject.FindGameObjectsWithTag("Red");
		int currentScore= balls.Length;
		if (redScore != currentScore) {
			redScore = currentScore;
			ui.SetScore(0, redScore);
		}
		
		balls = GameObject.FindGameObjectsWithTag("Blue");
		currentScore = balls.Length;
		if (blueScore != currentScore) {
			blueScore = currentScore;
			ui.SetScore(1, blueScore);
		}
		
		balls = GameObject.FindGameObjectsWithTag("Yellow");
		currentScore = balls.Length;
		if (yellowScore != currentScore) {
			yellowScore = currentScore;
			ui.SetScore(2, yellowScore);
		}
		
		balls = GameObject.FindGameObjectsWithTag("Green");
		currentScore = balls.Length;
		if (greenScore != currentScore) {
			greenScore = currentScore;
			ui.SetScore(3, greenScore);
		}

		greenScore = balls.Length;
	}


	public void PlayJump()
	{
		if(GetComponent<AudioSource>() != null)
		{
			GetComponent<AudioSource>().PlayOneShot( ballJump );
		}

	}
	public void PlayChange()
	{
		if(GetComponent<AudioSource>() != null)
		{
			GetComponent<AudioSource>().PlayOneShot( ballChange );
		}

	}

	void SuspendGame()
	{
		IsSuspended = true;
	}

	void ResumeGame()
	{
		IsSuspended = false;
	}

	/// <summary>
	/// Time.timeScale is global, so resetting it leaves the next scene at normal speed after a
	/// pause or fast-forward.
	/// </summary>
	void OnDestroy()
	{
		Destroy (fieldScript);

		StrategyBallsBall[] balls = FindObjectsOfType<StrategyBallsBall> ();

		foreach (StrategyBallsBall bal in balls) {
			Destroy (bal);
		}
		Time.timeScale = 1.0f;
	}
}
