/*
 * Mirrors game state on screen by listening for broadcasts. It shows the score, including when the
 * game starts, and hides a heart for each life lost.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lornevel;

public class TeddieNinjaUI : MonoBehaviour {

    public List<GameObject> hearts;
    public Text scoreField;

    void Awake() {
        foreach (var heart in hearts)
        {
            heart.SetActive(true);
        }

        Messenger.AddListener( TeddieNinjaMessages.GameStarted, OnScoreChanged );
        Messenger.AddListener(TeddieNinjaMessages.ScoreChanged, OnScoreChanged);
        Messenger.AddListener(TeddieNinjaMessages.LifeLost, OnLifeLost);
        Messenger.AddListener(TeddieNinjaMessages.GameOver, OnGameOver);
    }

    private void OnLifeLost()
    {
        // The last heart is hidden and dropped from the list, which assumes at least one is left.
        var heart = hearts[hearts.Count - 1];
        hearts.Remove(heart);
        heart.SetActive(false);
    }

    private void OnScoreChanged()
    {
        scoreField.text = TeddieNinjaGameManager.Instance.Score.ToString();
    }

    private void OnGameOver()
    {
        // Listeners are removed at game over, so later broadcasts no longer update the display.
        RemoveAllListeners();
    }

    void OnDestroy() {
        RemoveAllListeners();
    }

    private void RemoveAllListeners()
    {
        Messenger.RemoveListener( TeddieNinjaMessages.GameStarted, OnScoreChanged );
        Messenger.RemoveListener(TeddieNinjaMessages.ScoreChanged, OnScoreChanged);
        Messenger.RemoveListener(TeddieNinjaMessages.LifeLost, OnLifeLost);
        Messenger.RemoveListener(TeddieNinjaMessages.GameOver, OnGameOver);
    }
}
