/*
 * Keeps every direct child hidden until the story state has loaded, then shows them all only if
 * the story reports Christmas as active; otherwise they stay hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lornevel;

public class ChristmasDeco : MonoBehaviour {
  public ChristmasDeco() {
    
  }
	
	private void Start() {
    foreach (Transform child in transform) {
      child.gameObject.SetActive(false);
    }
    StartCoroutine(CheckForHalloween());
	}

  private IEnumerator CheckForHalloween() {
    while (!GameController.Story.IsStoryStateLoaded) {
      yield return null;
    }
    if (GameController.Story.IsChristmasActive) {
      foreach (Transform child in transform) {
        child.gameObject.SetActive(true);
      }
    }
  }
}
