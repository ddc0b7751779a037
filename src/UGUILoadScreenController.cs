using System.Collections;
using Lornevel;
using Lornevel.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The load screen that covers a scene load. Show fades it in, Hide fades it out and then
/// deactivates it; it counts as active from Show until the fade-out has ended. The optional
/// progress bar follows GameController.LoadingProgress.
/// </summary>
public class UGUILoadScreenController : UGUIBasePanelController
{
    public Slider progressBar;

    private bool isActive;
    private Coroutine fadeRoutine;

    public bool IsActive
    {
        get { return isActive; }
    }

    public override bool CanBeClosedWithEsc { get { return false; } }

    public override bool BlockBackgroundMouseClicks { get { return true; } }

    public void Show(float seconds)
    {
        isActive = true;
        gameObject.SetActive(true);
        StartFade(1.0f, seconds, false);
    }

    public void Hide(float seconds)
    {
        if (!gameObject.activeInHierarchy)
        {
            FadeUpdate(0.0f);
            isActive = false;
            return;
        }
        StartFade(0.0f, seconds, true);
    }

    private void Update()
    {
        if (progressBar != null)
        {
            progressBar.value = MonoSingleton<GameController>.Instance.LoadingProgress;
        }
    }

    private void StartFade(float target, float seconds, bool deactivateAtEnd)
    {
        if (fadeRoutine != null)
        {
            StopCoroutine(fadeRoutine);
        }
        fadeRoutine = StartCoroutine(Fade(target, seconds, deactivateAtEnd));
    }

    private IEnumerator Fade(float target, float seconds, bool deactivateAtEnd)
    {
        float start = canvasGroup != null ? canvasGroup.alpha : 1.0f - target;
        float elapsed = 0.0f;
        while (elapsed < seconds)
        {
            elapsed += Time.unscaledDeltaTime;
            FadeUpdate(Mathf.Lerp(start, target, elapsed / seconds));
            yield return null;
        }
        FadeUpdate(target);
        fadeRoutine = null;
        if (deactivateAtEnd)
        {
            isActive = false;
            gameObject.SetActive(false);
        }
    }
}
