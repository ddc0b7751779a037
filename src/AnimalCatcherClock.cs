/*
 * Shows the score in a text field and a "+N" bonus label that adds up recent points and then
 * fades. AddScore raises both totals, shows the label at its designed colours and cancels any fade
 * in progress. UpdateScore resets the bonus total and starts the fade, which waits lengthLive
 * seconds and then fades. ResetScore stops the fade and hides the label. Awake stores the designed
 * colours, which AddScore and the fade restore from, and then hides the label.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AnimalCatcherClock : MonoBehaviour
{
    public AnimalCatcherGameSystem gameSystem;
    [SerializeField] private Text _clockText;
    [SerializeField] private Text bonusScoreText;
    [SerializeField] private Outline bonusScoreOutline;
    private readonly float lengthLive = 1f, vanishLength = 0.5f, outlineVanishLengthMultiplier = 0.5f;

    private float bonusScoreAmount = 0f;
    private int _currentScore = 0;
    private Coroutine fadeOutCoroutine = null;
    private Color startColorText, startColorOutline;

    public int CurrentScore
    {
        get { return _currentScore; }
    }

    private void Awake()
    {
        _clockText.text = _currentScore.ToString();

        startColorText = bonusScoreText.color;
        startColorOutline = bonusScoreOutline.effectColor;

        bonusScoreOutline.effectColor = bonusScoreText.color = new Color(0, 0, 0, 0);
    }

    private void Update()
    {
        if (gameSystem != null)
        {
            // While a game system is set, this overwrites the text every frame with its Score,
            // replacing the value written from _currentScore.
            _clockText.text = gameSystem.Score.ToString();
        }
    }

    public void ResetScore()
    {
        if (fadeOutCoroutine != null)
        {
            StopCoroutine(fadeOutCoroutine);
            fadeOutCoroutine = null;
        }

        _currentScore = 0;
        bonusScoreAmount = 0f;
        _clockText.text = _currentScore.ToString();
        bonusScoreOutline.effectColor = bonusScoreText.color = new Color(0, 0, 0, 0);
    }

    public void AddScore(int amount)
    {
        _currentScore += amount;
        bonusScoreAmount += amount;
        bonusScoreText.text = $"+{bonusScoreAmount}";

        if (fadeOutCoroutine != null)
        {
            StopCoroutine(fadeOutCoroutine);
        }

        bonusScoreText.color = startColorText;
        bonusScoreOutline.effectColor = startColorOutline;
    }

    public void UpdateScore()
    {
        // At zero score nothing happens: the bonus total is kept and no fade starts.
        if (_currentScore == 0)
        {
            return;
        }

        _clockText.text = _currentScore.ToString();
        bonusScoreAmount = 0f;

        fadeOutCoroutine = StartCoroutine(FadeOutCoroutine());
    }

    private IEnumerator FadeOutCoroutine()
    {
        yield return new WaitForSeconds(lengthLive);

        var lerpColor = startColorText;
        lerpColor.a = 0f;
        var lerpOutlineColor = startColorOutline;
        lerpOutlineColor.a = 0f;

        var timer = 0f;
        // The outline fades over half the vanish time, 0.25 s. Color.Lerp clamps t, so the outline
        // stays transparent while the text keeps fading until 0.5 s.
        var lerpLength = vanishLength * outlineVanishLengthMultiplier;

        while (timer < vanishLength)
        {
            timer += Time.deltaTime;

            bonusScoreText.color = Color.Lerp(startColorText, lerpColor, timer / vanishLength);
            bonusScoreOutline.effectColor =
                Color.Lerp(startColorOutline, lerpOutlineColor, timer / lerpLength);

            yield return null;
        }

        bonusScoreOutline.effectColor = bonusScoreText.color = new Color(0, 0, 0, 0);
    }
}
