using UnityEngine;
using System.Collections;

/// <summary>
/// For objects that need to be activated for halloween, put the component on the parent
/// </summary>
public class HalloweenDeco : MonoBehaviour {

    void Start()
    {
        // Decorations are hidden at once so they never show before the holiday check runs.
        foreach (Transform child in transform)
            child.gameObject.SetActive(false);

        StartCoroutine(CheckForHalloween());
    }

    IEnumerator CheckForHalloween()
    {
        //wait until story is loaded
        while (!GameController.Story.IsStoryStateLoaded)
        {
            // Polls once per frame until the story state exists, because the holiday flag depends
            // on it.
            yield return null;
        }

        //check for halloween
        if (GameController.Story.IsHalloweenActive)
        {
            foreach (Transform child in transform)
                child.gameObject.SetActive(true);
        }
    }
}
