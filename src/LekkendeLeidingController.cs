/*
 * Scene-level singleton: Awake sets Instance and OnDestroy clears it. GridController uses it for
 * the game mode and for whether input is allowed. StartGame reads scene parameters from
 * GameController, or falls back to defaults. It hands them to the shared UI and broadcasts
 * GameStarted. It then listens for outcome messages, records HasWon for each and forwards each one
 * to commonUI through SendMessage. Again broadcasts TryAgain to begin another round.
 */
using UnityEngine;

public class LekkendeLeidingController : MonoBehaviour
{
    public CommonPanelController commonUI;

    private static LekkendeLeidingController _instance;

    private LekkendeLeidingParams _gameParams;
    public LekkendeLeidingParams defaultParams;
    
    public static LekkendeLeidingController Instance
    {
        get
        {
            return _instance;
        }
    }

    public LekkendeLeidingMode GameMode
    {
        get
        {
            return _gameParams.GameMode;
        }
    }

    public bool IsInteractable
    {
        get
        {
            // Returns false while the help or exit screen is shown, so GridController ignores
            // clicks behind them.
            return !commonUI.helpScreen.activeSelf && !commonUI.exitScreen.activeSelf;
        }
    }

    private void Awake()
    {
        _instance = this;
    }

    private void StartGame()
    {
        _gameParams = Lornevel.MonoSingleton<GameController>.Instance.GetSceneParam() as LekkendeLeidingParams;
        if (_gameParams == null)
        {
            // Instantiate copies the defaultParams asset, so writing HasWon later leaves the asset
            // itself unchanged. Without defaultParams, a fresh instance with default values is
            // used.
            _gameParams = defaultParams != null ? Instantiate(defaultParams) : ScriptableObject.CreateInstance<LekkendeLeidingParams>();
        }
        commonUI.EndGameSceneParams = _gameParams;
        Lornevel.Messenger.Broadcast(LekkendeLeidingMessages.GameStarted);
        Lornevel.Messenger.AddListener(LekkendeLeidingMessages.GameOver, OnGameOver);
        Lornevel.Messenger.AddListener(LekkendeLeidingMessages.GameWon, OnGameWon);
        Lornevel.Messenger.AddListener(LekkendeLeidingMessages.LevelFailed, OnLevelFailed);
    }

    private void Again()
    {
        Lornevel.Messenger.Broadcast(LekkendeLeidingMessages.TryAgain);
    }

    private void OnGameOver()
    {
        _gameParams.HasWon = false;
        commonUI.SendMessage("GameOver");
    }

    private void OnGameWon()
    {
        _gameParams.HasWon = true;
        commonUI.SendMessage("GameWon");
    }

    private void OnLevelFailed()
    {
        _gameParams.HasWon = true;
        commonUI.SendMessage("LevelFailed");
    }

    private void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener(LekkendeLeidingMessages.GameOver, OnGameOver);
        Lornevel.Messenger.RemoveListener(LekkendeLeidingMessages.GameWon, OnGameWon);
        Lornevel.Messenger.RemoveListener(LekkendeLeidingMessages.LevelFailed, OnLevelFailed);
        _instance = null;
    }
}
