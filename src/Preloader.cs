/*
 * A loading screen that survives scene changes. It wakes GameController, waits for the asset
 * bundle manifest, then streams the Intro scene and moves the bar to a quarter. FadeOutAndDie
 * later tweens the canvas group from opaque to clear through Fade. It destroys the object once the
 * fade time is up.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Preloader : MonoBehaviour
{
    public Text firstTimeMessage;
    public Slider loadbar;
    public Text text;

    private CanvasGroup _canvasGroup;

    private IEnumerator Start()
    {
        firstTimeMessage.gameObject.SetActive(false);
        text.text = string.Empty;
        _canvasGroup = GetComponent<CanvasGroup>();
        // Without this, loading Intro would unload the loading screen along with the current
        // scene.
        DontDestroyOnLoad(gameObject);

        // Initialize GameController. Do this first!
        Lornevel.MonoSingleton<GameController>.Instance.Touch();

        // Wait untill assetbundle manifest is loaded. Do this second!

        while (!Lornevel.MonoSingleton<AssetBundleManager>.Instance.IsManifestLoaded)
        {
            yield return null;
        }

        StartCoroutine(LoadFirstScene());
    }

    private IEnumerator LoadFirstScene()
    {
        // Wait for the scene to come online
        while (!Application.CanStreamedLevelBeLoaded("Intro"))
        {
            yield return null;
        }

        AsyncOperation async = SceneManager.LoadSceneAsync("Intro");
        // Yielding the operation resumes only after Intro has finished loading, so the 0.25 shows
        // after the scene is in.
        yield return async;

        SetProgress(0.25f);
    }

    public void SetProgress(float p)
    {
        loadbar.value = p;
    }

    public void FadeOutAndDie(float time)
    {
        // iTween calls Fade by name each update with a value going from 1 to 0. It relies on
        // _canvasGroup, which Start sets.
        iTween.ValueTo(gameObject, iTween.Hash("from", 1.0f, "to", 0.0f, "time", time, "onupdate", "Fade"));
        Destroy(gameObject, time);
    }

    private void Fade(float value)
    {
        _canvasGroup.alpha = value;
    }
}
