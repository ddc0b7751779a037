/*
 * Tracks the catapult game's state in static fields that the scoop, camera, fire button and walls
 * share: balls left, walls still standing, and the pause, title, won and over flags. While balls
 * remain, Update calls CheckWon every frame to look for a cleared level. Once the last ball is
 * gone, it waits about 9 seconds and then chooses between the next level, winning the game or game
 * over, and tells the common panel. Next carries this object and the panel's root into the next
 * scene. There, the scoop's Start calls ResetGame, which recounts the walls and refills the balls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CatapultsGame : MonoBehaviour 
{
    //attached to GameObject "game"
	
    //Vars
    public static bool gameHelp = false;
    private static bool check = false;
	public static bool levelLoad = false;
	public static bool delOnSleep  = false;
    public int[] ballsPerLevel;
    private static int level = 0;
    public static bool Exit = false;
    public static bool titel = true;

    public static bool gameOver = false;
    public static bool levelWon = false;
    public static int ballsLeft;
    public static int wallNo;

    private static string[] Levelnames = {
        "Catapults",
        "Catapult_level2",
        "Catapult_level3",
        "Catapult_level4",
        "Catapult_level5",
        "Catapult_level6"
    };

	private float t = 0; //Timer zur Level Checkung

    public Texture2D helpImg;

    public GameObject commonPanel;
    public GameObject catapult;

    public Text wallTxt;
    public Text ballTxt;
    public Text lvlTxt;
	public bool deleteOnSleep;

    public static GameObject arrowR;
    public static GameObject arrowL;

	private int UIDelaycounter = 0;

	void Awake ()
	{
        // Static fields keep their values between scenes and between runs, so each new game object
        // clears them here.
        gameOver = false;
        levelWon = false;
        check = false;
        level = 0;
        t = 0;
		UIDelaycounter = 0;
        Exit = false;
        titel = true;

        // The length of ballsPerLevel sets how many levels there are, and Levelnames needs at
        // least that many entries for Next to index.
        ballsLeft = ballsPerLevel[level];
        gameHelp = false;
		delOnSleep = deleteOnSleep;

        arrowR = GameObject.Find("ArrowR");
        arrowL = GameObject.Find("ArrowL");
	}

		void Start(){
		wallNo = GameObject.FindGameObjectsWithTag ("wall").Length;
		}

		void Update () {

        if (!gameOver && !levelWon)
        {
				// Once the last ball is fired, check latches and Update gives the shot 9 seconds
				// of game time to land before the final verdict.
				if(ballsLeft == 0 && !check){
				check = true;
			}		

			if(check)
				{
					if(t <9)
						{
							t += Time.deltaTime;
						}
						else
						{
						CheckWon();
						}
				}
			else {
					CheckWon();
				}
        }
		}
		
		void OnGUI() 
			{
					// The labels are written only after the first 100 OnGUI calls, and only while
					// the game is neither paused nor on the title.
					if(!Exit && UIDelaycounter > 100  & !titel) {
							ballTxt.text = ballsLeft.ToString();
							wallTxt.text = wallNo.ToString();
							lvlTxt.text = (level+1).ToString();
						}

					if(UIDelaycounter <=100)
						UIDelaycounter = UIDelaycounter + 1;
			}
        
        //check if the game is won (no walls left)
			
			void CheckWon()
			{
					if(!check)
						{
							// An early win needs every wall down and at least one ball used. For
							// example, with 3 balls for the level and ballsLeft still 3, nothing
							// happens.
							if(wallNo == 0 && ballsLeft != ballsPerLevel[level])
							{    
								levelWon = true;
								// With six levels, indices 0 to 4 send LevelOver and index 5 wins
								// the whole game.
								if(level < ballsPerLevel.Length - 1){
									commonPanel.SendMessage("LevelOver");
								}
								else
								{
								gameOver = true;
                                // Destroy takes effect at the end of the frame, and OnDestroy then
                                // also removes the scoop and the catapult.
                                Destroy(this.gameObject);
								commonPanel.SendMessage("GameWon");
								}
							}
						}
					else
					{
						if(wallNo == 0)
							{
								if(level < ballsPerLevel.Length - 1){
									commonPanel.SendMessage("LevelOver");
								}
								else
								{
								gameOver = true;
                                Destroy(this.gameObject);
								commonPanel.SendMessage("GameWon");
								}
							
							    levelWon = true;
                            }

                        else
                        {
                            // Running out of balls with walls still standing ends the game. Exit
                            // also stops camera scrolling and blocks firing.
                            gameOver = true;
                            Destroy(this.gameObject);
                            commonPanel.SendMessage("GameOver");
                            Exit = true;
                        }

					}
			}
        
        //Function to reset our game

        public void ResetGame()
        {
            gameOver = false;
            levelWon = false;
            check = false;
            t = 0;
            // Walls are counted by the "wall" tag, so every wall in a scene needs that tag for the
            // win check to work.
            wallNo = GameObject.FindGameObjectsWithTag("wall").Length;
            ballsLeft = ballsPerLevel[level];
			levelLoad = false;
        }
        
        //quit level
        public void ExitCondition()
        {
            Exit = true;
        }

        //close help
        public void CloseHelp()
        {
            gameHelp = false;
        }

        //start game via button click
        public void StartGame()
        {
            titel = false;
        }
        
        //go to next level

        public void Next()
        {
			DontDestroyOnLoad(gameObject);
            DontDestroyOnLoad(commonPanel.transform.root);
			// level is raised before the scene name is picked, so it loads the following entry in
			// Levelnames.
			level++;
			levelLoad = true;
			SceneManager.LoadScene(Levelnames[level]);
        }
        
        public void UnPauseGame()
        {
            Exit = false;
        }

    public void TogglePause()
    {
        if (Exit)
        {
            Exit = false;
        }
        else
        {
            Exit = true;
        }
    }
			
		public void OnDestroy()
		{
		// The scoop is found by name and the catapult is held as a field; both go down with this
		// object.
		GameObject scoop = GameObject.Find ("scoop");

		if (scoop != null) {

				Destroy (scoop);

			}

		Destroy (catapult);

		}
} //Catapults Game
