/*
 * Runs the overlay shared by a minigame as a small state machine. Every button handler and game
 * callback goes through GoToState, which remembers the previous state and lets ActivateForState
 * hide everything and then show only the panels, buttons and time scale that the new state needs.
 * Help and pause freeze time and send SuspendGame to the game; closing them returns to the earlier
 * state. Ending the game broadcasts GameEnded and waits for the load screen to cover the view
 * before destroying the game and this whole UI hierarchy.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Lornevel;

//CommonPanelController v2

//use this for common elements as pause, help, restart, exit, etc.

public class CommonPanelController : MonoBehaviour {
   
    //screen interface
    public GameObject audioToggleButton;
    public GameObject audioOnImage;
    public GameObject audioOffImage;

    public GameObject exitButton;
    public GameObject helpButton;
    public GameObject againButton;
    public GameObject nextButton;
    
    
    public GameObject gameOverScreen;
    public GameObject congratzScreen;
    public GameObject startScreen;	
    public GameObject helpScreen;	
    public GameObject exitScreen;
    public GameObject otherPanels;
    public GameObject uiCamera;

    public Texture touchInstructions;
    public Texture regularInstructions;

    public bool inGameByDefault = false;
    public bool isNewUI = false;

    public string gameName;

    public GameObject game;
    
    /// <summary>
    /// Needs an EventSystem in the scene, since EventSystem.current is dereferenced without a
    /// check.
    /// </summary>
    public bool IsMouseOverGUI {
        get
        {
            return EventSystem.current.IsPointerOverGameObject();
        }
    }

    /// <summary>
    /// OnPlayClicked joins this with gameName to make a per-game PlayerPrefs key, for example
    /// SeenHelp_Sheep.
    /// </summary>
    private static readonly string SeenHelpPrefPrefix = "SeenHelp_";

    /// <summary>
    /// StopGame sends this as the payload of the GameEnded broadcast, so listeners get whatever is
    /// assigned when the game stops.
    /// </summary>
    public GameParams EndGameSceneParams
    {
        get;
        set;
    }

    public bool hasAudio = true;
        
    //flow control
    bool audioOn = true;
    /// <summary>
    /// The state before the current one; OnNoClicked and OnHelpCloseClicked use it to step back
    /// from the pause and help screens.
    /// </summary>
    ExternalGameState previousState;
    ExternalGameState state;

    /// <summary>
    /// An instruction texture with this name counts as a placeholder, so the help RawImage keeps
    /// the texture it already has.
    /// </summary>
    string instructionsDummyName = "Instructions-dummy";

    private void Awake()
    {
        MonoSingleton<GameController>.Instance.Touch();
        // Hiding every panel before Start runs keeps the overlay empty while Start waits for the
        // load screen.
        DeactivateAll();
    }

    /// <summary>
    /// Initialize the sprites depending on the state of the game.
    /// </summary>
    IEnumerator Start () 
    {
        // Polls once per frame; nothing below runs until the load screen is gone.
        while (MonoSingleton<UIController>.Instance.IsLoadscreenActive)
        {
            yield return null;
        }

        // GoToState copies state into previousState first, so afterwards both fields hold this
        // starting state.
        state = inGameByDefault ? ExternalGameState.InGame : ExternalGameState.StartScreen;
	    // Any positive volume counts as on, and UpdateAudioImages then snaps it to exactly 1 or 0,
	    // so a volume of 0.3 becomes 1.
	    audioOn = AudioListener.volume > 0f; //starts at 1
	    UpdateAudioImages ();
        GoToState(state);
	}

    void Restart()
    {
        GoToState (ExternalGameState.InGame);
    }

    void GoToState (ExternalGameState newState)
    {
        previousState = state;
        state = newState;
        ActivateForState (state);
    }

    void DeactivateAll()
    {
        audioToggleButton.SetActive (false);
        exitButton.SetActive (false);
        helpButton.SetActive (false);
        gameOverScreen.SetActive(false);
        startScreen.SetActive(false);
        helpScreen.SetActive(false);
        exitScreen.SetActive(false);
        againButton.SetActive(false);
        nextButton.SetActive(false);
        congratzScreen.SetActive(false);
        if (otherPanels != null)
        {
            otherPanels.SetActive(false);
        }
    }
    
	void ActivateForState (ExternalGameState aState)
	{		
        // Starting with everything hidden means each case below only has to switch on its own
        // elements.
        DeactivateAll();
				
		switch (aState)
        {
			case ExternalGameState.HelpScreen:	//Help                
                // A time scale of 0 freezes scaled time and physics; every case except StopScreen
                // sets it back to 1.
                Time.timeScale = 0;
                RawImage helpImageRawImage = helpScreen.GetComponent<RawImage>();
                if (helpImageRawImage != null)
                {
                    // Mobile platforms get the touch instructions and others the regular ones;
                    // SetNativeSize then resizes the image to the texture's own pixel size.
                    if (Application.isMobilePlatform)
                    {
                        if (touchInstructions != null && (touchInstructions.name != instructionsDummyName))
                        {
                            helpImageRawImage.texture = touchInstructions;
                            helpImageRawImage.SetNativeSize();
                        }
                    }
                    else
                    {
                        if (regularInstructions != null && (regularInstructions.name != instructionsDummyName))
                        {
                            helpImageRawImage.texture = regularInstructions;
                            helpImageRawImage.SetNativeSize();
                        }
                    }
                }
				// With DontRequireReceiver the message passes silently when the game object has no
				// SuspendGame method.
				game.SendMessage ("SuspendGame", SendMessageOptions.DontRequireReceiver);                
				helpScreen.SetActive(true);
				break;
			
            case ExternalGameState.StartScreen: //Start
                Time.timeScale = 1;
                startScreen.SetActive(true);
                exitButton.SetActive (true);
                helpButton.SetActive (false);
                audioToggleButton.SetActive (hasAudio);
				break;
			
            case ExternalGameState.InGame:	//InGame
                Time.timeScale = 1;
                exitButton.SetActive (true);
                helpButton.SetActive (true);
                audioToggleButton.SetActive (hasAudio);

                if (otherPanels != null)
                {
                    otherPanels.SetActive(true);
                }
                break;
			
            case ExternalGameState.StopScreen:	//Pause
                Time.timeScale = 0;
				exitScreen.SetActive(true);
				game.SendMessage ("SuspendGame", SendMessageOptions.DontRequireReceiver);
				break;
			
            case ExternalGameState.GameOver:	//GameOver
                // Time must run here because endGame waits with WaitForSeconds, which counts
                // scaled time and would never finish at a time scale of 0.
                Time.timeScale = 1;
				gameOverScreen.SetActive(true);				
                StartCoroutine(endGame());
                break;

            case ExternalGameState.GameWon: //Congratulations
                Time.timeScale = 1;
                congratzScreen.SetActive(true);                
                StartCoroutine(endGame());
                break;

            case ExternalGameState.LevelOver:   //Pass the level
                Time.timeScale = 1;
								
                exitButton.SetActive(true);
                helpButton.SetActive(true);
                audioToggleButton.SetActive(hasAudio);
                nextButton.SetActive(true);

                if (otherPanels != null)
                {
                    otherPanels.SetActive(false);
                }
				break;			

            case ExternalGameState.LevelFailed: //Fail the level
                Time.timeScale = 1;

                exitButton.SetActive(true);
                helpButton.SetActive(true);
                audioToggleButton.SetActive(hasAudio);
                againButton.SetActive(true);

                if (otherPanels != null)
                {
                    otherPanels.SetActive(false);
                }
				break;

            case ExternalGameState.TryAgain:    //Try again
				Time.timeScale = 1;
                exitButton.SetActive (false);
                helpButton.SetActive (false);
                againButton.SetActive (true);
                // Like the other states, otherPanels is only used when assigned.
                if (otherPanels != null)
                {
                    otherPanels.SetActive (true);
                }
				break;
		}
	}
	
	public void OnExitClicked () {
		// Pausing works only from these four states; from any other state, such as HelpScreen or
		// StopScreen itself, the click just logs an error.
		switch (state)
        {
            case ExternalGameState.StartScreen:
            case ExternalGameState.InGame:
            case ExternalGameState.LevelOver:
            case ExternalGameState.LevelFailed:
                GoToState(ExternalGameState.StopScreen);
                break;
            
            default:
				Debug.LogError("Should not get here!");
				break;
        }
	}

    void UpdateAudioImages()
    {
        // This sets the global listener volume as well as the icons, so it is what actually mutes
        // the game.
        if (audioOn)
        {
            AudioListener.volume = 1;
            audioOnImage.SetActive(true);
            audioOffImage.SetActive(false);            
        }
        else
        {
            AudioListener.volume = 0;
            audioOnImage.SetActive(false);
            audioOffImage.SetActive(true);								
        }
    }

	public void OnAudioClicked () {
		audioOn = !audioOn;        
		UpdateAudioImages ();
	}
		
	public void OnHelpClicked () {
        GoToState (ExternalGameState.HelpScreen);
	}

    public IEnumerator endGame() {
        //to make sure that the sound fx is played
        yield return new WaitForSeconds(2);
        // Invoke with a zero delay calls StopGame by name on this component.
        Invoke("StopGame", 0f);
    }

    public void OnPlayClicked() {        
        // With an empty gameName the seen-help flag cannot be stored, so the help check is skipped
        // and play starts directly.
        var defaultHelpNotSeen = string.IsNullOrEmpty(gameName);
        if (defaultHelpNotSeen)
        {
            Debug.LogError(string.Format("Game name not set in scene {0}, cannot check prefs for Help window check.", SceneManager.GetActiveScene().name));
        }
        string SeenHelpPref = string.Format("{0}{1}", SeenHelpPrefPrefix, gameName);
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a game's first play the help
        // screen opens once and the flag is saved; OnHelpCloseClicked then starts the game because
        // previousState is StartScreen.
        if (!defaultHelpNotSeen && PlayerPrefs.GetInt(SeenHelpPref) != 1)
        {            
            PlayerPrefs.SetInt(SeenHelpPref, 1);
            GoToState(ExternalGameState.HelpScreen);            
        }
        else
        {
            GoToState(ExternalGameState.InGame);
            game.SendMessage("StartGame");
        }
    }
		
    public void OnYesClicked () {
        switch (state)
        {
            case ExternalGameState.StopScreen:
                StopGame();
                break;
            default:
                Debug.LogError("Should not get here!");
                break;
        }
    }
    
    public void StopGame()
    {        
        // Time is unfrozen first because StopGame can be reached from the paused StopScreen.
        Time.timeScale = 1;        
        Messenger.Broadcast(Messages.GameEnded, this.EndGameSceneParams);
        // The listener is registered only after the broadcast returns, so cleanup waits for a
        // LoadScreenFullyVisible message sent after that point.
        Messenger.AddListener(Messages.LoadScreenFullyVisible, OnLoadScreenVisible);
        DeactivateAll();
    }

    void OnLoadScreenVisible()
    {
        // Unsubscribing first means later LoadScreenFullyVisible messages no longer reach this
        // controller once it is destroyed.
        Messenger.RemoveListener(Messages.LoadScreenFullyVisible, OnLoadScreenVisible);
 
        Destroy(game);
        // Destroys the root of this object's hierarchy, which removes the whole overlay, this
        // controller included.
        Destroy(transform.root.gameObject);
    }

    public void OnNoClicked () {
        switch (state)
        {
            case ExternalGameState.StopScreen:
			    // The game resumes and the overlay goes back to whatever state was active before
			    // the pause.
			    game.SendMessage ("ResumeGame", SendMessageOptions.DontRequireReceiver);
			    GoToState(previousState);
				break;
			
            default:
				Debug.LogError("Should not get here! State is now: " + state);
                break;
		}
	}

    public void OnHelpCloseClicked () {
        // previousState is the state help was opened from: from the start screen this starts the
        // game, from play it resumes it, and any other state is simply restored.
        if (previousState == ExternalGameState.StartScreen)
        {
            GoToState(ExternalGameState.InGame);
            game.SendMessage("StartGame");
        }
        else if (previousState == ExternalGameState.InGame)
        {
            GoToState(ExternalGameState.InGame);
            game.SendMessage("ResumeGame", SendMessageOptions.DontRequireReceiver);            
        }
        else
        {
            GoToState(previousState);
        }
	}

	public void OnAgainClicked (){
		GoToState(ExternalGameState.InGame);
		game.SendMessage("Again");
	}

	public void OnNextClicked (){
		GoToState(ExternalGameState.InGame);
		game.SendMessage("Next");
	}

	public void GameOver(){
		GoToState(ExternalGameState.GameOver);
	}

	public void GameWon(){
		GoToState(ExternalGameState.GameWon);
	}

	public void LevelOver(){
		// Once the game is over, level results cannot replace the game-over screen.
		if(state != ExternalGameState.GameOver)
		{
			GoToState(ExternalGameState.LevelOver);
		}
	}

	void LevelFailed(){
		if(state != ExternalGameState.GameOver)
		{
			GoToState(ExternalGameState.LevelFailed);
		}
	}

	public void TryAgain(){
		if(state != ExternalGameState.GameOver)
		{
			GoToState(ExternalGameState.TryAgain);
		}
	}
}
