/*
 * Holds the current score and lives in a scene-wide instance. It relays messages between scoring,
 * life loss and game-over handling, and pause state is kept in Time.timeScale.
 */
using UnityEngine;
using Lornevel;

public class TeddieNinjaGameManager : MonoBehaviour {

    public CommonPanelController commonUI;

    TeddieNinjaParams _gameParams;
    public bool IsGameOver { get; set; }
    public bool IsInMenu { get { return Time.timeScale == 0; } }

    static TeddieNinjaGameManager _instance;
    public static TeddieNinjaGameManager Instance {
        get { return _instance; }
    }

    public int Score {
        get { return _gameParams.Score; }
    }

    void Awake () {
        _instance = this;
    }

    void StartGame()
    {
        // StartGame must run before AddScore or OnLifeLost, because both use _gameParams. A new
        // parameter asset is created when the scene supplies none.
        _gameParams = GameController.Instance.GetSceneParam() as TeddieNinjaParams;
        if (_gameParams == null) 
        {
            _gameParams = ScriptableObject.CreateInstance<TeddieNinjaParams>();
            _gameParams.ReportToAPI = true;
        }

        commonUI.EndGameSceneParams = _gameParams;

        Messenger.AddListener(TeddieNinjaMessages.LifeLost, OnLifeLost);

        Messenger.Broadcast(TeddieNinjaMessages.GameStarted);
    }

    public void AddScore(int score)
    {
        _gameParams.Score += score;
        Messenger.Broadcast(TeddieNinjaMessages.ScoreChanged);
    }

    public void PauseGame() {
        Time.timeScale = 0;
    }

    public void UnPauseGame() {
        Time.timeScale = 1;
    }

    public void PauseToggle() {
        Time.timeScale = Time.timeScale == 0 ? 1f : 0f;
    }

    private void OnLifeLost()
    {
        _gameParams.AmountOfLives--;
        // Game over fires only when lives reach exactly zero. With 3 lives, the third loss
        // triggers it, and later losses just go negative.
        if (_gameParams.AmountOfLives == 0)
        {
            GameOver();
        }
    }

    private void GameOver() {
        IsGameOver = true;
        Messenger.Broadcast(TeddieNinjaMessages.GameOver);
        commonUI.SendMessage("GameOver");
    }

    void OnDestroy() {
        _instance = null;
        Messenger.RemoveListener(TeddieNinjaMessages.LifeLost, OnLifeLost);
    }

}
