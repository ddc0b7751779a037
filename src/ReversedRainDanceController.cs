/*
 * Runs a call-and-response dance game: a dancer shows a growing sequence of moves, the player
 * enters it with five move buttons, and the avatar then replays the entries against the sequence.
 * Every BeatHit message calls CheckAnimQueues, which starts at most one queued move per dancer per
 * beat. A round runs StartRound, the dancer's playback, EnablePlayerTurn, the player's input and
 * the avatar's playback, then DoWaitBetweenRounds, which leads to WinRound or LoseRound. Story
 * mode plays a fixed five-move dance and retries after a mistake; otherwise moves are random, each
 * success scores a point and a mistake ends the game.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Lornevel;
using Lornevel.Story;
using Lornevel.Networking;

public class ReversedRainDanceController : MonoBehaviour {
    public CommonPanelController commonUI;
	
    /// <summary>
    /// Set in Start and cleared by ClearGame when the game is won or lost.
    /// </summary>
    private static ReversedRainDanceController _instance;
    public static ReversedRainDanceController Instance
    {
        get
        {
            return _instance;
        }
    }

    private RaindanceParams _gameParams;

    /// <summary>
    /// Button index i stands for dance move i, which is also the index of its animator trigger in
    /// _moveTriggers.
    /// </summary>
    public UnityEngine.UI.Button[] moveButtons = new UnityEngine.UI.Button[5];
	public UnityEngine.UI.Image[] buttonImages = new Image[5];

    /// <summary>
    /// Moves Speurneus still has to perform this round, one dequeued per beat.
    /// </summary>
    private readonly Queue<int> _speurneusAnimQueue = new Queue<int>();
    /// <summary>
    /// The player's entered moves in entry order; EraseOneMove replaces this queue rather than
    /// editing it.
    /// </summary>
    private Queue<int> _avatarAnimQueue = new Queue<int>();
    private bool _isSpeurneusDancing;
    private bool _isAvatarDancing;
    /// <summary>
    /// While true, CheckAvatarQueue cannot score a success, so beats during a pause or a tutorial
    /// line cannot finish the round a second time.
    /// </summary>
    private bool _isInBetweenRounds;

    private GameObject _avatar;

    /// <summary>
    /// Indices 0 to 4 are the five dance moves, 5 is the fail reaction and 6 the success reaction.
    /// </summary>
    private readonly string[] _moveTriggers = {"ArmWave", "RainDance", "Spin", "PraiseTheSun", "Bounce", "Fail", "Succes"};
    /// <summary>
    /// Indexed by tutorial step in SayOneLiner: 0 before the first round, 1 at the first player
    /// turn, 2 on a failed round at that step, 3 before the next round, and 4 at later player turns
    /// and on a move refused by MercyCheck.
    /// </summary>
    private readonly string[] _onelinerKeys =
    {
        "oneliner_Speurneus_Tut1",
        "oneliner_Speurneus_Tut2",
        "oneliner_Speurneus_Tut3",
        "oneliner_Speurneus_Tut4",
        "oneliner_Speurneus_Tut5",
    };
    /// <summary>
    /// Story-mode sequence read by _nrOfMoves in GetNextDanceMove; WinRound ends the story game
    /// once all five entries are danced, so the index never passes 4.
    /// </summary>
    private readonly int[] _scriptedRainDance = { 4, 1, 0, 2, 3 };
    public bool onlyShowLastMoveMode = false;

    /// <summary>
    /// One move holds its dancer's flag this long, so the next queued move starts on the first beat
    /// after it.
    /// </summary>
    private readonly WaitForSeconds _danceTime = new WaitForSeconds(1.92f);
    private readonly WaitForSeconds _waitBetweenRoundsTimeFail = new WaitForSeconds(5f);
    private readonly WaitForSeconds _waitBetweenRoundsTimeSucces = new WaitForSeconds(3.5f);
    private readonly WaitForSeconds _waitBetweenRoundsTimeNeutral = new WaitForSeconds(0.5f);
    private readonly WaitForSeconds _waitDuringTutorialTime = new WaitForSeconds(4);
    /// <summary>
    /// The full dance of the current game; it grows by one move per won round and is kept when a
    /// story round is retried.
    /// </summary>
    private readonly List<int> _dance = new List<int>();
    private readonly SpriteState[] _defaultSpriteStates = new SpriteState [5];

    private readonly string _onlinerBundleName = "SpeurneusTutRaindance";
    
    public RaindanceAudioHandler audioHandler;
    public RaindanceCameraManager cameraManager;

    public RuntimeAnimatorController dancerController;
    public Avatar dancerAvatar;
    public Animator speurneusAnimator;
    public Animator avatarAnimator;

    public UnityEngine.Transform avatarTransform;

    public UnityEngine.UI.Button showFullDanceButton;
	public UnityEngine.UI.Image showFullDanceImage;
    public UnityEngine.Camera mainCam;

    public UnityEngine.UI.Text scoreText;
    public UnityEngine.GameObject scoreComponent;

    public RaindanceUIMoveList speurneusMoveList;
    public RaindanceUIMoveList speurderMoveList;

    /// <summary>
    /// Count of moves generated so far, equal to _dance.Count after each StartRound that adds a
    /// move.
    /// </summary>
    private int _nrOfMoves;
    /// <summary>
    /// Player entries this round; the round's input is complete when this equals _nrOfMoves.
    /// </summary>
    private int _inputsReceived;
    private bool _allInputReceived;
    private bool _speurneusIsShowing;
    private bool _gameIsPlaying;
    /// <summary>
    /// Position in _dance that the avatar's next dequeued entry must match.
    /// </summary>
    private int _currentMove;
    private bool _highScoreWasBeaten;
    private readonly string _animatorGameIsLoadedState = "GameIsLoaded";
    /// <summary>
    /// Tutorial progress: 0 and 3 play a tutorial before a new round, 1 and 4 speak at the player's
    /// turn, 2 speaks on a fail, and 5 means the tutorial is over.
    /// </summary>
    private int _tutorialState;
    public GameObject commonUiStartGameButton;
    public float chanceForIdleVariation;
    private float _moveListGoBackTime = 0.5f;
    private float _moveListGoForwardTime = 0.8f;
    private readonly WaitForSeconds _waitBeforeMoveListForwardTime = new WaitForSeconds(0.2f);
    private bool _useWaveTwoMercyCheck = true;

    private const string _onelinerAnchorName = "OnelinerSlot";
    private const int _nrOfIdleVariations = 4;
    private const int _nrOfDifferentDanceMoves = 5;
    private const float _balloonSize = 0.8f;
    private const int _standardButtonSize = 75;
    private const int _highlightedButtonSize = 90;

    /// <summary>
    /// The waits run in order for the oneliner bundle, a profile with avatar info, the active
    /// player config and the loaded bundle, so the start button only appears once everything the
    /// first round uses exists.
    /// </summary>
    private IEnumerator Start()
    {
        if (commonUiStartGameButton != null)
        {
            commonUiStartGameButton.SetActive(false);
        }

        _instance = this;
        speurneusAnimator.gameObject.SetActive(false);

        var bundleUrl = SoundBundleManager.ToOnelinerBundleUrl(_onlinerBundleName);
        yield return SoundBundleManager.Instance.LoadOnelinerBundle(_onlinerBundleName);

        while (!ProfileMan.HasProfile)
        {
            yield return null;
        }

        if (!ProfileMan.Instance.Profile.HasAvatarInfo)
        {
            ProfileMan.Instance.Profile.UpdateAvatar();
        }

        while (!ProfileMan.Instance.Profile.HasAvatarInfo)
        {
            yield return null;
        }

        yield return StartCoroutine(GameController.Instance.PlayerCreator.LoadActiveConfig(true));

        while (!AssetBundleManager.Instance.IsLoaded(bundleUrl))
        {
            yield return null;
        }

        _avatar = GameController.Instance.PlayerCreator.CreatePlayerModel();
        _avatar.transform.position = avatarTransform.position;
        // The spawned player model loses its CharacterController before its animator gets the
        // dance controller and avatar.
        Destroy(_avatar.GetComponent<CharacterController>());

        avatarAnimator = _avatar.GetComponent<Animator>();
        avatarAnimator.runtimeAnimatorController = dancerController;
        avatarAnimator.avatar = dancerAvatar;
        speurneusAnimator.gameObject.SetActive(true);

        avatarAnimator.SetBool(_animatorGameIsLoadedState, true);
        speurneusAnimator.SetBool(_animatorGameIsLoadedState, true);

        // Each button's sprite state is kept so DoWaitWhileSpeurneusIsDancing can restore it after
        // every move; moveButtons must not hold more than the five slots of _defaultSpriteStates.
        for (int i = 0; i < moveButtons.Length; i++)
        {
            _defaultSpriteStates[i] = moveButtons[i].spriteState;
        }

        commonUiStartGameButton.SetActive(true);
        // Subscribing last means no beat reaches CheckAnimQueues before the avatar animator
        // exists.
        Messenger.AddListener(RaindanceMessages.BeatHit, CheckAnimQueues);
    }

    /// <summary>
    /// Falls back to default parameters when the scene was opened without RaindanceParams, then
    /// starts the first round through the tutorial path of StartPreRound.
    /// </summary>
    private void StartGame()
    {
        _gameParams = GameController.Instance.GetSceneParam() as RaindanceParams;

        if (_gameParams == null)
        {
            _gameParams = ScriptableObject.CreateInstance<RaindanceParams>();
        }

        // Set common UI end screen.
        commonUI.EndGameSceneParams = _gameParams;
        // The score is shown only outside story mode, matching where CheckAvatarQueue counts
        // points.
        scoreComponent.SetActive(!_gameParams.IsStory);
        _gameIsPlaying = true;
        StartPreRound(true);
    }

        /// <summary>
        /// Clears the singleton, stores the result in the scene parameters and passes GameOver to
        /// commonUI by message; GameWon below does the same for a win.
        /// </summary>
        public void GameOver(){
        ClearGame();
        _gameParams.HasWon = false;
        commonUI.SendMessage("GameOver");
    }

    public void GameWon(){
        ClearGame();
        _gameParams.HasWon = true;
        commonUI.SendMessage("GameWon");
    }
	
	 private void ClearGame()
    {
        _instance = null;
    }
	
		

    /// <summary>
    /// On every beat each dancer independently gets, with probability chanceForIdleVariation, an
    /// idle variation from 1 to 4 (integer Random.Range excludes the upper bound 4, then one is
    /// added), otherwise 0. Queued moves start only while the game runs and the dancer's previous
    /// move has finished.
    /// </summary>
    private void CheckAnimQueues()    //anim queue checker (van beat controller)
    {
        if (UnityEngine.Random.Range(0f, 1f) <= chanceForIdleVariation)
        {
            avatarAnimator.SetInteger("IdleVariation", 1 + UnityEngine.Random.Range(0, _nrOfIdleVariations));
        }
        else
        {
            avatarAnimator.SetInteger("IdleVariation", 0);
        }

        if (UnityEngine.Random.Range(0f, 1f) <= chanceForIdleVariation)
        {
            speurneusAnimator.SetInteger("IdleVariation", 1 + UnityEngine.Random.Range(0, _nrOfIdleVariations));
        }
        else
        {
            speurneusAnimator.SetInteger("IdleVariation", 0);
        }

        if (_gameIsPlaying)
        {
            if (!_isSpeurneusDancing)
            {
                CheckSpeurneusQueue();
            }

            if (!_isAvatarDancing)
            {
                CheckAvatarQueue();
            }
        }
    }

    /// <summary>
    /// Once Speurneus's queue is empty during the show phase, the turn passes to the player;
    /// EnablePlayerTurn clears _speurneusIsShowing, so the hand-over happens once.
    /// </summary>
    private void CheckSpeurneusQueue()    //aan luisteren van de spler en ervoor zorgen dat speurneus terug kan geven
    {
        if (_speurneusAnimQueue.Count > 0)
        {
            int queueCheck = _speurneusAnimQueue.Dequeue();
            speurneusAnimator.SetTrigger(_moveTriggers[queueCheck]);
            StartCoroutine(DoWaitWhileSpeurneusIsDancing());
        }
        else if (_speurneusIsShowing)
        {
            EnablePlayerTurn();
        }
    }

    /// <summary>
    /// Avatar playback starts only after all entries are in. Each beat dequeues one entry and
    /// compares it with _dance[_currentMove]: on a match both dancers perform it, on the first
    /// mismatch the round fails. Example: dance {2,0,3} with entries {2,3,0} plays move 2, then
    /// fails on 3.
    /// </summary>
    private void CheckAvatarQueue()    //aan luisteren van speurneus en ervoor zorgen dat de spler kan dansen
    {
        if (_avatarAnimQueue.Count > 0 && _allInputReceived)
        {
            int queueCheck = _avatarAnimQueue.Dequeue();
            if (_dance[_currentMove] == queueCheck)
            {
                _currentMove++;
                avatarAnimator.SetTrigger(_moveTriggers[queueCheck]);
                StartCoroutine(DoWaitWhileAvatarIsDancing());
                speurneusAnimator.SetTrigger(_moveTriggers[queueCheck]);
                StartCoroutine(DoWaitWhileSpeurneusIsDancing());
            }
            else
            {
                WaitBetweenRounds(false);
            }

        }
        else if (!_speurneusIsShowing && _inputsReceived == _nrOfMoves && !_isInBetweenRounds)
        {
            if (!_gameParams.IsStory)
            {
                _gameParams.Score++;
                scoreText.text = _gameParams.Score.ToString();
            }
            WaitBetweenRounds(true);
        }
    }

    /// <summary>removes the listener</summary>
    private void OnDestroy()
    {
        Messenger.RemoveListener(RaindanceMessages.BeatHit, CheckAnimQueues);
    }

    /// <summary>
    /// Holds the dancer's flag for one move, then returns every button to its default sprites and
    /// the standard 75 by 75 size, and advances the dancer's move list if more moves are queued.
    /// </summary>
    private IEnumerator DoWaitWhileSpeurneusIsDancing()    //wacht naar het einde van speurneus zijn dans voordat speurneus wordt ontgrendelt
    {
        _isSpeurneusDancing = true;

        yield return _danceTime;

        _isSpeurneusDancing = false;
        for (int i = 0; i < moveButtons.Length; i++)
        {
            moveButtons[i].spriteState = _defaultSpriteStates[i];
            moveButtons[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors( RectTransform.Axis.Horizontal, _standardButtonSize );
            moveButtons[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors( RectTransform.Axis.Vertical, _standardButtonSize );
        }

        if (_speurneusAnimQueue.Count > 0)
        {
            speurneusMoveList.MoveListForward();
        }
    }

    /// <summary>
    /// The player's progress slider advances as the move starts; afterwards both lists step forward
    /// while entries remain.
    /// </summary>
    private IEnumerator DoWaitWhileAvatarIsDancing()    //wacht naar het einde van de spler zijn dans voordat de spler wordt ontgrendelt
    {
        _isAvatarDancing = true;
        speurderMoveList.ProgressSliderOneBlock();

        yield return _danceTime;

        _isAvatarDancing = false;

        if (_avatarAnimQueue.Count > 0)
        {
            speurderMoveList.MoveListForward();
            speurneusMoveList.MoveListForward();
        }
    }

    /// <summary>
    /// Ignored while the button is disabled or the player's list is animating. A refused move is
    /// not queued, and MercyCheck's decrement cancels the increment below, leaving the count
    /// unchanged. The show-full-dance button is offered once the dance has at least two moves.
    /// </summary>
    public void AddDanceToQueue(int index) //animatie toevoegen
    {
        if (moveButtons[index].interactable && !speurderMoveList.listIsMoving)
        {

           if(MercyCheck(index))
            {

                if (_dance.Count > 1)
                {
                    showFullDanceButton.interactable = true;
                    showFullDanceImage.enabled = true;
                }
                _avatarAnimQueue.Enqueue(index);

                speurderMoveList.ChooseMove(index);
            }

            _inputsReceived++;
            DisableButtons();
        }
    }

    private bool MercyCheck(int index)
    {
        bool output = true;

        if (_useWaveTwoMercyCheck && _dance.Count == 2 && _avatarAnimQueue.Count == 0 && _dance.Count > 1 && index == _dance[1])
        {
            output = false;
            SayOneLiner(4);
            _inputsReceived--;
        }


        return output;
    }

    /// <summary>
    /// Acts only when the last expected entry arrives: it unlocks avatar playback, withdraws the
    /// show-full-dance option, takes the camera off the feedback view and rolls the player's list
    /// back before DisablePlayerTurn runs.
    /// </summary>
    public void DisableButtons()
    {
        if (_inputsReceived == _nrOfMoves)
        {
            _allInputReceived = true;
            showFullDanceButton.interactable = false;
            showFullDanceImage.enabled = false;
            cameraManager.SetCameraToFeedback(false);
            speurderMoveList.SetSliderToLastChild();
            StartCoroutine(DoWaitForListToMoveBack());
        }
    }

    #region Dancing rounds
    /// <summary>
    /// A new round at tutorial step 0 or 3 first plays a tutorial line; a retry goes straight to
    /// StartRound and never starts a tutorial.
    /// </summary>
    private void StartPreRound(bool isNextRound)
    {
        cameraManager.SetCameraToFeedback(true);
        if (isNextRound)
        {
            if (_tutorialState == 0 || _tutorialState == 3)
            {
                StartCoroutine(DoPlayTutorial(_tutorialState, true));
            }
            else
            {
                StartRound(true, onlyShowLastMoveMode);
            }

        }
        else
        {
            StartRound(false, onlyShowLastMoveMode);
        }
    }

    /// <summary>
    /// A new round appends one move and shows it on Speurneus's list while hiding the player's; a
    /// replay resets Speurneus's list and sets _speurneusIsShowing at once. Either way buttons are
    /// locked, Speurneus's queue gets the last move or the whole dance, and the round counters
    /// restart.
    /// </summary>
    private void StartRound(bool isNextRound, bool onlyShowLast)
    {
        if (isNextRound)
        {
            int newMove = GetNextDanceMove();
            _dance.Add(newMove);

            if (_dance.Count == 1)
            {
                speurneusMoveList.AddItem(newMove,2);
            }
            else if (_dance.Count == 2)
            {
                speurneusMoveList.AddItem(newMove,1);
            }
            else
            {
                speurneusMoveList.AddItem(newMove,0);
            }
            StartCoroutine(DoWaitForListToMoveForward());
            speurneusMoveList.SetListVisible(true);
            speurderMoveList.ResetList();
            speurderMoveList.SetAllMovesToUnknown();
            speurderMoveList.SetListVisible(false);
        }
        else
        {
            speurneusMoveList.ResetList();
            StartCoroutine(DoWaitForListToMoveForward());
            speurneusMoveList.SetListVisible(true);
            _speurneusIsShowing = true;
        }

        foreach (var moveButton in moveButtons)
        {
            moveButton.interactable = false;
        }

        if (onlyShowLast)
        {
            _speurneusAnimQueue.Enqueue(_dance[_dance.Count - 1]);
        }
        else
        {
            foreach (var currentDanceMove in _dance)
            {
                _speurneusAnimQueue.Enqueue(currentDanceMove);
            }
        }

        _currentMove = 0;
        _inputsReceived = 0;
        _allInputReceived = false;
    }

    /// <summary>
    /// Story mode takes the next scripted move. Otherwise the first move is any of the five, and
    /// each later one is picked uniformly among the four moves that differ from the previous move,
    /// so no move repeats back to back. Example: a last move of 2 gives candidates {0,1,3,4}.
    /// </summary>
    private int GetNextDanceMove()
    {
        if (_gameParams.IsStory)
        {
            var output = _scriptedRainDance[_nrOfMoves];
            _nrOfMoves++;
            return output;
        }
        else
        {
            if (_nrOfMoves == 0)
            {
                _nrOfMoves++;
                return Random.Range(0, _nrOfDifferentDanceMoves);
            }
            List<int> possibleMoves = new List<int>();
            for (int i = 0; i < _nrOfDifferentDanceMoves; i++)
            {
                if (_dance[_dance.Count - 1] != i)
                {
                    possibleMoves.Add(i);
                }
            }
            _nrOfMoves++;
            return possibleMoves[Random.Range(0, possibleMoves.Count)];
        }
    }

    private void EnablePlayerTurn()
    {
        _speurneusIsShowing = false;

        if (_tutorialState == 1)
        {
            SayOneLiner(_tutorialState);
            _tutorialState++;
        }
        else if (_tutorialState == 4)
        {
            SayOneLiner(_tutorialState);
        }

        for (int i = 0; i < moveButtons.Length; i++)
        {
            moveButtons[i].interactable = true;
            buttonImages[i].enabled = true;
        }

        if (speurneusMoveList.GetItemCount() > speurderMoveList.GetItemCount())
        {
            speurderMoveList.AddItem();
        }
        speurderMoveList.ResetList();
        speurderMoveList.SetAllMovesToUnknown();
        speurderMoveList.SetListVisible(true);
        speurneusMoveList.ResetList();
        speurneusMoveList.SetListVisible(false);
    }

    /// <summary>
    /// Outside a tutorial, Speurneus's list comes back for the playback that follows.
    /// </summary>
    private void DisablePlayerTurn(bool isTutorial)
    {
        for (int i = 0; i < moveButtons.Length; i++)
        {
            moveButtons[i].interactable = false;
            buttonImages[i].enabled = false;
        }

        if (!isTutorial)
        {
            speurneusMoveList.ResetList();
            speurneusMoveList.SetListVisible(true);
        }
    }

    /// <summary>
    /// _isSpeurneusDancing stays set while the list scrolls, so no dancer move starts before it is
    /// in place, and only then does the show phase open. The wait is 0.2 s plus 0.8 s per move,
    /// e.g. 2.6 s for three moves.
    /// </summary>
    private IEnumerator DoWaitForListToMoveForward()
    {
        if (_dance.Count > 0)
        {
            _isSpeurneusDancing = true;        
            speurderMoveList.ResetList();
            yield return _waitBeforeMoveListForwardTime;
            float waitTime = _moveListGoForwardTime * _dance.Count;
            speurneusMoveList.FullyMoveListForward(waitTime);
            yield return new WaitForSeconds(waitTime);
            _isSpeurneusDancing = false;
            _speurneusIsShowing = true;
        }
    }

    /// <summary>
    /// With a single move there is nothing to roll back, so the player's turn closes at once.
    /// </summary>
    private IEnumerator DoWaitForListToMoveBack()
    {
        if (_dance.Count > 1)
        {
            speurderMoveList.FullyMoveListBackwards(_moveListGoBackTime);
            yield return new WaitForSeconds(_moveListGoBackTime);
        }
        DisablePlayerTurn(false);
    }

    /// <summary>
    /// Tutorial steps 0 to 2 jump to 3 on a win and step 4 moves to 5. A story game is won once the
    /// last scripted move is completed; any other win starts the next round.
    /// </summary>
    private void WinRound()
    {
        if (_tutorialState < 3)
        {
            _tutorialState = 3;
        }
        else if (_tutorialState == 4)
        {
            _tutorialState = 5;
        }

        if (_gameParams.IsStory && _dance.Count == _scriptedRainDance.Length)
        {
            _gameIsPlaying = false;
            GameWon();
        }
        else
        {
            StartPreRound(true);
        }
    }

    /// <summary>
    /// Story mode retries the same dance without adding a move; otherwise a mistake ends the game.
    /// </summary>
    private void LoseRound()
    {
        _avatarAnimQueue.Clear();
        _speurneusAnimQueue.Clear();

        if (_gameParams.IsStory)
        {
            StartPreRound(false);
        }
        else
        {
            _gameIsPlaying = false;
            GameOver();
        }
    }

    /// <summary>
    /// Discards the player's entries and replays the whole dance regardless of
    /// onlyShowLastMoveMode; StartRound resets the entry count to zero.
    /// </summary>
    public void ShowFullDance()
    {
        showFullDanceButton.interactable = false;
        speurderMoveList.ResetList();
        speurderMoveList.SetAllMovesToUnknown();
        _avatarAnimQueue.Clear();

        for (int i = 0; i < moveButtons.Length; i++)
        {
            moveButtons[i].interactable = false;
            buttonImages[i].enabled = false;
        }
        StartRound(false, false);
    }

    /// <summary>
    /// Removes the most recent entry. Queue has no removal at its tail, so it is reversed, its head
    /// dropped and reversed back. Example: [3,1,4] becomes [4,1,3], then [1,3], then [3,1].
    /// </summary>
    public void EraseOneMove()
    {
        if (!speurderMoveList.listIsMoving)
        {
            _inputsReceived--;
            _avatarAnimQueue = new Queue<int>(_avatarAnimQueue.Reverse());
            _avatarAnimQueue.Dequeue();
            _avatarAnimQueue = new Queue<int>(_avatarAnimQueue.Reverse());
            speurderMoveList.MoveListBackwards(_moveListGoForwardTime, true);
            if (_inputsReceived == 0)
            {
                showFullDanceButton.interactable = false;
                showFullDanceImage.enabled = false;
            }
        }
    }

    private void WaitBetweenRounds(bool isNextRound)
    {
        speurderMoveList.ResetList();
        speurderMoveList.SetListVisible(false);
        speurneusMoveList.ResetList();
        speurneusMoveList.SetListVisible(false);
        StartCoroutine(DoWaitBetweenRounds(isNextRound));
    }

    private IEnumerator DoWaitBetweenRounds(bool isNextRound)
    {
        _isInBetweenRounds = true;
        _avatarAnimQueue.Clear();
        _speurneusAnimQueue.Clear();

        if (isNextRound) // success
        {
            if ((_gameParams.IsStory && _dance.Count == _scriptedRainDance.Length) || (!_gameParams.IsStory && _gameParams.Score > _gameParams.PreviousHighscore && !_highScoreWasBeaten))
            {
                _highScoreWasBeaten = true;
                speurneusAnimator.SetTrigger(_moveTriggers[6]);
                avatarAnimator.SetTrigger(_moveTriggers[6]);
                yield return _waitBetweenRoundsTimeSucces;
            }
            else
            {
                yield return _waitBetweenRoundsTimeNeutral;
            }
        }
        else // fail
        {
            speurneusAnimator.SetTrigger(_moveTriggers[5]);
            avatarAnimator.SetTrigger(_moveTriggers[5]);

            if (_tutorialState == 2)
            {
                SayOneLiner(_tutorialState);
            }

            yield return _waitBetweenRoundsTimeFail;
        }

        _isInBetweenRounds = false;
        if (isNextRound)
        {
            WinRound();
        }
        else
        {
            LoseRound();
        }
    }

    /// <summary>
    /// Locks input and blocks success checks while the tutorial line speaks, advances the tutorial
    /// step, then waits 4 s before starting the round.
    /// </summary>
    private IEnumerator DoPlayTutorial(int id, bool isNextRound)
    {
        _isInBetweenRounds = true;
        DisablePlayerTurn(true);
        SayOneLiner(id);
        _tutorialState++;
        yield return _waitDuringTutorialTime;

        _isInBetweenRounds = false;
        StartRound(isNextRound, onlyShowLastMoveMode);
    }
    #endregion


    #region "Tutorializing"
    /// <summary>
    /// id must be 0 to 4 to index _onelinerKeys; the balloon is anchored at Speurneus's oneliner
    /// slot.
    /// </summary>
    private void SayOneLiner(int id)
    {
        var param = new BalloonParams(speurneusAnimator.gameObject, _onelinerKeys[id], _onelinerAnchorName, _balloonSize);
        param.UseLowerBalloons = true;
        UIController.Instance.ShowOnelinerBalloon(param);
    }
    #endregion
}
