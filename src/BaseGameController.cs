using Lornevel;
using UnityEngine;

/// <summary>
/// Base of the mini-games that run from an intro through play to an end. It reads the game's
/// parameters when the game starts, counts lives, and ends the game by broadcasting
/// Messages.GameEnded with those parameters, marked won or lost.
/// </summary>
public abstract class BaseGameController : MonoBehaviour
{
    [Header("Game flow")]
    public IntroContainer IntroContainer;
    public GameEnd GameEnd;
    public int lives = 3;

    private int _livesLeft;

    public GameState GameState { get; private set; }

    /// <summary>
    /// The parameters the game was started with, or fresh ones when it was started without.
    /// </summary>
    protected GameParams GameParams { get; private set; }

    /// <summary>
    /// Prepares a run: reads the scene parameters and refills the lives. The game is in play once
    /// OnGameStarted is called.
    /// </summary>
    protected virtual void StartGame()
    {
        GameParams = GameController.Instance.GetSceneParam() as GameParams;
        if (GameParams == null)
        {
            GameParams = ScriptableObject.CreateInstance<GameParams>();
        }
        _livesLeft = lives;
        if (GameEnd != null)
        {
            GameEnd.Controller = this;
        }
    }

    protected void OnGameStarted()
    {
        GameState = GameState.Playing;
    }

    /// <summary>
    /// Takes one life during play; the last one calls OnLivesDepleted.
    /// </summary>
    public virtual void LoseLife()
    {
        if (GameState != GameState.Playing)
        {
            return;
        }
        _livesLeft--;
        if (_livesLeft <= 0)
        {
            OnLivesDepleted();
        }
    }

    protected virtual void OnLivesDepleted()
    {
        EndGame(false);
    }

    /// <summary>
    /// Ends the game once: play stops and Messages.GameEnded carries the result.
    /// </summary>
    public void EndGame(bool hasWon)
    {
        if (GameState == GameState.Ended)
        {
            return;
        }
        GameState = GameState.Ended;
        if (GameParams == null)
        {
            GameParams = ScriptableObject.CreateInstance<GameParams>();
        }
        GameParams.HasWon = hasWon;
        Messenger.Broadcast(Messages.GameEnded, GameParams);
    }
}
