/*
 * Plays a recap cutscene once per player state after the intro finishes, skipping grade 1
 * profiles. Awake subscribes to the intro-finished and cutscene-ended messages, and OnDestroy
 * removes both. The intro handler starts a coroutine that waits for the story state and then
 * starts the current story's act-0 cutscene. The cutscene handler then sets the done flag and
 * saves the state.
 */
using Lornevel;
using Lornevel.Networking;
using Lornevel.Story;
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Script to trigger the 'Previously on Lornevel..' intro scene upon
/// accessing the gameplay of a non - first chapter story (Grade 2..3)
/// </summary>
public class PreviouslyOnLornevelStarter : MonoBehaviour
{
  private string cutsceneName;

  void Awake()
  {
    Messenger.AddListener(Messages.IntroFinished, OnIntroFinished);
    Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
  }

  void OnDestroy()
  {
    Messenger.RemoveListener(Messages.IntroFinished, OnIntroFinished);
    Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
  }

  private void OnIntroFinished()
  {
    StartCoroutine(StartCutscene());
  }

  private IEnumerator StartCutscene()
  {
    // Polls once per frame until the story state is loaded, because the done flag is read from
    // PlayerState.
    while (!GameController.Story.IsStoryStateLoaded)
      yield return null;

    if (GameController.Story.PlayerState == null
      || GameController.Story.PlayerState.GetBool("previouslyOnLornevelDone")
      || MonoSingleton<ProfileMan>.Instance.Profile.Grade == 1)
        yield break;

    cutsceneName = string.Format("cutscene_{0}_act0",
                                 MonoSingleton<GameController>.Instance.CurrentStoryName.ToLower());
    UIController.StartCutscene(cutsceneName);
  }

  private void OnCutsceneEnded(string cutscene)
  {
    // Every cutscene ends through the same message, so only the one this object started sets the
    // flag.
    if (cutscene != cutsceneName)
      return;

    var state = GameController.Story.PlayerState;
    state.SetBool("previouslyOnLornevelDone", true);
    StateSaveRequest.SaveState(state);
  }
}
