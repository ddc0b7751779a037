/*
 * Hides every child decoration on start, then shows them all again once the story state has
 * loaded, if the red devils mode is active.
 */
using System.Collections;
using UnityEngine;

public class WKDecorationActivator : MonoBehaviour {
    private void Start() {
        //Deactivate ALL of the children
        foreach (Transform child in transform) {
            child.gameObject.SetActive(false);
        }
        StartCoroutine(CheckForRedDevils());
    }

    private IEnumerator CheckForRedDevils() {
        while (!GameController.Story.IsStoryStateLoaded) {
            yield return null;
        }
        // When the mode is off, the children stay hidden for this scene load.
        if (GameController.Story.IsRedDevilsActive) {
            //Activate all the children
            foreach (Transform child in transform) {
                child.gameObject.SetActive(true);
            }
        }
    }
}
