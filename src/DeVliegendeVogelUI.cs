/*
 * Drives the minigame's on-screen interface: at Start it shows either the story canvas with
 * progress bar and hearts or the arcade canvas with a pooled floating score, chosen by the
 * controller's IsStory flag. Instruction texts are looked up through localization, with separate
 * keys on mobile platforms. The projectile instruction subscribes to the ProjectileFired message;
 * when a shot follows, the instruction disappears and the fire button's mask refills over the
 * reload time. OnRespawn and OnDestroy drop that subscription.
 */
using Lornevel;
using Lornevel.Loca;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DeVliegendeVogelUI : MonoBehaviour 
{
    /// <summary>
    /// Localization keys passed to TextLocalization.Get, not text shown directly.
    /// </summary>
    private static readonly string 
        _holdDownInstruction = "DeVliegendeVogelHoldDownInstruction", 
        _releaseInstruction = "DeVliegendeVogelReleaseInstruction",
        _projectileInstruction = "DeVliegendeVuurspuwerProjectileInstruction";
    private static readonly string
        _holdDownInstructionMobile = "DeVliegendeVogelHoldDownInstructionMobile",
        _releaseInstructionMobile = "DeVliegendeVogelReleaseInstructionMobile",
        _projectileInstructionMobile = "DeVliegendeVuurspuwerProjectileInstructionMobile";

    public GameObject arcadiaCanvas;
    public GameObject storyCanvas;

    public Text currentScore;
    public Text highScore;

    public GameObject[] livesUI;
    public Text instructionText;
    public GameObject floatingScore;
    public Transform floatingScoreCanvas;
    public GameObject progressBar;
    public Image progressBarFiller;
    public RectTransform fireButtonMask;
    public RectTransform fireButton;

    void Start()
    {
        storyCanvas.SetActive(DeVliegendeVogelController.Instance.IsStory);
        progressBar.SetActive(DeVliegendeVogelController.Instance.IsStory);
        arcadiaCanvas.SetActive(!DeVliegendeVogelController.Instance.IsStory);

        if (DeVliegendeVogelController.Instance.IsStory)
        {
            UpdateProgressBar(0f);
            ShowCorrectAmountOfHearts();
        } else
        {
            // Prepares a pool holding one floating score for CreateScoreText to spawn from.
            floatingScore.CreatePool(1);
        }

        instructionText.text = string.Empty;
    }

    public void ShowHoldInstruction()
    {
        ShowInstruction(TextLocalization.Get(Application.isMobilePlatform ? _holdDownInstructionMobile : _holdDownInstruction));
    }

    public void ShowReleaseInstruction()
    {
        ShowInstruction(TextLocalization.Get(Application.isMobilePlatform ? _releaseInstructionMobile : _releaseInstruction));
    }

    public void ShowProjectileInstruction()
    {
        // The listener stays registered until OnRespawn or OnDestroy removes it, so every later
        // shot also hides the instruction and refills the mask.
        Messenger.AddListener(DeVliegendeVogelMessages.ProjectileFired, OnProjectileFired);

        ShowInstruction(TextLocalization.Get(Application.isMobilePlatform ? _projectileInstructionMobile : _projectileInstruction));
    }

    public void HideInstruction()
    {
        ShowInstruction(string.Empty);
    }

    private void ShowInstruction(string instruction)
    {
        instructionText.text = instruction;
    }

    public void CreateScoreText(Vector3 position, int score)
    {
        // Takes an instance from the pool under the score canvas at the given position and lets
        // its FloatingScore show the value.
        GameObject floatingItem = floatingScore.Spawn(floatingScoreCanvas, position);
        floatingItem.GetComponent<FloatingScore>().Appear(score);
    }

    public void UpdateScore(string score, string highscore)
    {
        currentScore.text = score;
        highScore.text = highscore;
    }

    public void ShowCorrectAmountOfHearts()
    {
        // Only logs the error; the loop below still shows every heart available.
        if (DeVliegendeVogelController.Instance.AmountOfLives > livesUI.Length)
            Debug.LogError("Amount of lives is larger than the amount of hearts in the UI");

        for (int i = 0; i < livesUI.Length; i++)
        {
            // Hearts with index below the life count are shown; with 2 lives, hearts 0 and 1
            // appear and the rest are hidden.
            livesUI[i].SetActive(i < DeVliegendeVogelController.Instance.AmountOfLives);
        }
    }

    public void UpdateProgressBar(float fillAmount)
    {
        progressBarFiller.fillAmount = fillAmount;
    }

    public void OnFireButtonPressed()
    {
        // Sends the same message as the right mouse button, so the player's TryToFire applies its
        // reload check here too.
        Messenger.Broadcast(DeVliegendeVogelMessages.TryToFire);
    }

    private void OnProjectileFired()
    {
        HideInstruction();
        StartCoroutine(DoRefillFireButtonMask());
    }

    private IEnumerator DoRefillFireButtonMask()
    {
        float reloadTime = 1.5f; //This value should be the same as DeVliegendeVogelPlayer._fireReloadTime

        float t = 0f;
        ScaleMask(0f);

        // Grows the mask linearly from empty to full over 1.5 seconds, then snaps it exactly to 1.
        while(t < reloadTime)
        {
            t += Time.deltaTime;
            ScaleMask(t / reloadTime);
            yield return null;
        }

        ScaleMask(1f);
        yield return null;
    }

    private void ScaleMask(float scale)
    {
        scale = Mathf.Clamp(scale, 0.001f, 1f); //Avoid a zero scale, because you cannot divide by it
        fireButtonMask.localScale = new Vector3(1f, scale, 1f);
        // The button is scaled by the inverse of the mask, so at a mask scale of 0.5 the button is
        // 2 and keeps its visible size while only its revealed part grows.
        fireButton.localScale = new Vector3(1f, 1f / scale, 1f);
    }

    public void OnRespawn()
    {
        UpdateProgressBar(0f);
        Messenger.RemoveListener(DeVliegendeVogelMessages.ProjectileFired, OnProjectileFired);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener(DeVliegendeVogelMessages.ProjectileFired, OnProjectileFired);
    }
}
