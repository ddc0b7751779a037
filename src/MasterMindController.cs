/*
 * Runs one round of guessing a hidden color code. On Awake it finds the board, color selector and
 * camera shake in the scene, sets the guess limit to the number of board rows, and subscribes to
 * row and feedback messages through Messenger. A full row shows the validate button. ValidateCode
 * scores the active row's code, counts the guess and hands the result to that row, which
 * broadcasts FeedbackGiven when it finishes. When the code is matched or the guesses run out,
 * GameEnded is broadcast, and the later SolutionAnimationEnded message routes to GameWon or
 * GameOver on the common panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lornevel;

public class MasterMindController : MonoBehaviour
{
    public CommonPanelController commonUI;
    public GameObject validateButton;
    public List<MasterMindColorMapping> colorMappings;
    public Text guessesLeftLabel;
    public RawImage instructions;
    public Texture2D difficultInstructions;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; slots and other components reach the controller only
    /// through Instance, so they depend on this object existing.
    /// </summary>
    private static MasterMindController _instance = null;

    private MasterMindParams _gameParams;
    private MasterMindColorSelector _colorSelector;
    private MasterMindBoard _board;
    private MasterMindAI _ai;
    private MasterMindCameraShake _cameraShake;

    /// <summary>
    /// _maxGuesses equals the board's row count and _usedGuesses counts validated guesses, so the
    /// label shows, for example, 10 - 3 = 7.
    /// </summary>
    private int _maxGuesses;
    private int _usedGuesses;
    /// <summary>
    /// Created lazily by GetPreviewByColor; it holds one preview instance per color, which is
    /// reused across slots instead of being instantiated on every hover.
    /// </summary>
    private Dictionary<MasterMindColor, GameObject> _previewObjects;

    public static MasterMindController Instance { get { return _instance; } }

    public bool HasSelectedColor { get { return _colorSelector.HasActiveSelection; } }
    public MasterMindColor SelectedColor { get { return _colorSelector.SelectedColor; } }
    public bool HasWon { get { return _gameParams.HasWon; } }

    void Awake()
    {
        _instance = this;
        _colorSelector = FindObjectOfType<MasterMindColorSelector>();
        _board = FindObjectOfType<MasterMindBoard>();
        _cameraShake = FindObjectOfType<MasterMindCameraShake>();
        // Each validated guess uses up one board row, so the number of rows is the number of
        // guesses.
        _maxGuesses = _board.rows.Count;

        _ai = new MasterMindAI();

        // The button stays hidden until a row reports FullRow.
        DisableValidation();
        UpdateGuessesLeftLabel();

        /* Listen to messages here! */
        Messenger.AddListener(MasterMindMessages.FullRow, EnableValidation);
        Messenger.AddListener(MasterMindMessages.IncompleteRow, DisableValidation);

        Messenger.AddListener(MasterMindMessages.FeedbackGiven, OnFeedbackGiven);
        Messenger.AddListener(MasterMindMessages.CompleteFailure, OnCompleteFailure);
        Messenger.AddListener(MasterMindMessages.SolutionAnimationEnded, OnSolutionAnimationEnded);

        // The "as" cast gives null when the scene param is missing or of another type, and in that
        // case a default params instance is created so later reads of HasWon and DoublesAreAllowed
        // have an object.
        _gameParams = GameController.Instance.GetSceneParam() as MasterMindParams;
        if (_gameParams == null)
        {
            _gameParams = ScriptableObject.CreateInstance<MasterMindParams>();
        }

        // The common panel holds a reference to this same params object, so HasWon values written
        // later are visible through it.
        commonUI.EndGameSceneParams = _gameParams;

        /* Set difficult instructions. */
        if (_gameParams.DoublesAreAllowed)
        {
            // In doubles-allowed mode the alternate instructions texture replaces the default one.
            instructions.texture = difficultInstructions;
        }
    }

    private void StartGame()
    {
        // The code length is fixed at 4 here, and the doubles setting is passed through to the AI.
        _ai.CreateCode(4, _gameParams.DoublesAreAllowed);
        Messenger.Broadcast(MasterMindMessages.GameStarted);
    }

    public void ValidateCode()
    {
        MasterMindValidationResult result = _ai.Validate(_board.ActiveRow.Code);

        // A win requires every position to match, for example 4 completely correct pegs for a
        // 4-color code.
        if (result.CompletelyCorrect == _ai.Code.Count)
        {
            _gameParams.HasWon = true;
        }

        // This broadcast hides the hints. The button is then hidden so the same row cannot be
        // submitted again, and the label is updated before the feedback animation starts.
        Messenger.Broadcast(MasterMindMessages.CodeValidated);
        DisableValidation();
        _usedGuesses++;
        UpdateGuessesLeftLabel();

        // Feedback runs as a coroutine on the row, so the end of the game is decided later in
        // OnFeedbackGiven, after it finishes.
        _board.ActiveRow.GiveFeedback(result);
    }

    private void OnFeedbackGiven()
    {
        // The game ends on a win or when the used guesses reach the row count; a miss on the last
        // row ends it with HasWon still false.
        if (_gameParams.HasWon || _usedGuesses == _maxGuesses)
        {
            GameEnded();
        }
    }

    public GameObject GetPrefabByColor(MasterMindColor color)
    {
        // This is a linear search, so with duplicate mappings the first match wins. It returns
        // null when no mapping has the color.
        foreach (MasterMindColorMapping mapping in colorMappings)
        {
            if (mapping.color == color)
            {
                return mapping.prefab;
            }
        }

        return null;
    }

    public GameObject GetPreviewByColor(MasterMindColor color)
    {
        if (_previewObjects == null)
        {
            _previewObjects = new Dictionary<MasterMindColor, GameObject>();
        }

        // A cached preview is returned as it is, so at most one preview per color exists, and
        // reparenting it into a slot takes it away from the previous slot.
        if (_previewObjects.ContainsKey(color))
        {
            return _previewObjects[color];
        }

        foreach (MasterMindColorMapping mapping in colorMappings)
        {
            if (mapping.color == color)
            {
                GameObject previewObject = GameObject.Instantiate<GameObject>(mapping.preview);
                _previewObjects.Add(color, previewObject);
                return previewObject;
            }
        }

        return null;
    }

    public void ShakeCamera(float intensity, int shakes, float speed)
    {
        _cameraShake.Shake(intensity, shakes, speed);
    }

    private void UpdateGuessesLeftLabel()
    {
        guessesLeftLabel.text = (_maxGuesses - _usedGuesses).ToString();
    }

    private void EnableValidation()
    {
        validateButton.SetActive(true);
    }

    private void DisableValidation()
    {
        validateButton.SetActive(false);
    }

    private void OnCompleteFailure()
    {
        // A strong shake is used when a guess has no correct colors at all; slots use a much
        // smaller shake when a piece lands.
        ShakeCamera(0.25f, 35, 4.5f);
    }

    private void OnSolutionAnimationEnded()
    {
        // This is reached after the end animation, and the HasWon value set in ValidateCode
        // decides the outcome.
        if (_gameParams.HasWon)
        {
            GameWon();
        }
        else
        {
            GameOver();
        }
    }

    /* Functions executed on game win / game lose. */
    private void GameEnded()
    {
        // The character listens for GameEnded and plays its end animation, whose exit leads back
        // here as SolutionAnimationEnded.
        Messenger.Broadcast(MasterMindMessages.GameEnded);

        if (_gameParams.HasWon)
        {
            Messenger.Broadcast(MasterMindMessages.GameWon);
        }
    }

    private void GameOver()
    {
        // HasWon is forced to false so the shared params report a loss, including on the debug
        // path.
        _gameParams.HasWon = false;
        // SendMessage calls a method named GameOver on the components of the panel's GameObject.
        commonUI.SendMessage("GameOver");
    }

    private void GameWon()
    {
        commonUI.SendMessage("GameWon");
    }

    /* Debug functions. */
    public void GameWonStub()
    {
        // The flag is set before GameWon runs so the shared params report a win.
        _gameParams.HasWon = true;
        GameWon();
    }

    public void GameOverStube()
    {
        GameOver();
    }

    private void ClearGame()
    {
        // The static reference is cleared and every listener added in Awake is removed, so later
        // broadcasts do not reach a destroyed controller.
        _instance = null;

        Messenger.RemoveListener(MasterMindMessages.FullRow, EnableValidation);
        Messenger.RemoveListener(MasterMindMessages.IncompleteRow, DisableValidation);
        Messenger.RemoveListener(MasterMindMessages.FeedbackGiven, OnFeedbackGiven);
        Messenger.RemoveListener(MasterMindMessages.CompleteFailure, OnCompleteFailure);
        Messenger.RemoveListener(MasterMindMessages.SolutionAnimationEnded, OnSolutionAnimationEnded);
    }

    void OnDestroy()
    {
        ClearGame();
    }
}
