using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ends a BaseGameController's game: won when the countdown runs out, lost on GameOver.
/// </summary>
public class GameEnd : MonoBehaviour
{
    /// <summary>
    /// Seconds of play.
    /// </summary>
    public float countdownTime = 60f;

    /// <summary>
    /// Shows the whole seconds left, when set.
    /// </summary>
    public Text countdownLabel;

    private Coroutine _countdown;

    public BaseGameController Controller { get; set; }

    public float TimeLeft { get; private set; }

    public void StartCountdown()
    {
        if (_countdown != null)
        {
            StopCoroutine(_countdown);
        }
        _countdown = StartCoroutine(DoCountdown());
    }

    public void GameOver()
    {
        Finish(false);
    }

    private IEnumerator DoCountdown()
    {
        TimeLeft = countdownTime;
        while (TimeLeft > 0f)
        {
            ShowTimeLeft();
            yield return null;
            TimeLeft -= Time.deltaTime;
        }
        TimeLeft = 0f;
        ShowTimeLeft();
        _countdown = null;
        Finish(true);
    }

    private void ShowTimeLeft()
    {
        if (countdownLabel != null)
        {
            countdownLabel.text = Mathf.CeilToInt(TimeLeft).ToString();
        }
    }

    private void Finish(bool hasWon)
    {
        if (_countdown != null)
        {
            StopCoroutine(_countdown);
            _countdown = null;
        }
        if (Controller != null)
        {
            Controller.EndGame(hasWon);
        }
    }
}
