/*
 * Builds one button per dialog answer from a prototype, stacks the buttons and centers the stack
 * vertically. It then plays an elastic scale-in using the owning panel's shake settings. Answer
 * buttons call back into OnAudioClicked, which picks hook audio or the entry's current audio file
 * through the panel.
 */
using Lornevel.Story;
using UnityEngine;

using System.Collections.Generic;
using Lornevel;

public class UGUIAnswerWindow : MonoBehaviour {
    public UGUIDialogPanelController myPanel;
    public GameObject answerButtonPrototype;

    private List<GameObject> answerButtons = new List<GameObject>();
    private static readonly float buttonDistance = 90f;

    public void SetAnswerEntry(IEnumerable<DialogEntry> answers)
    {
      gameObject.SetActive(true);
      // Buttons from a previous answer set are destroyed first, so the count used for stacking
      // starts at zero.
      DestroyExistingAnswerButtons();

      foreach(var a in answers)
      {
        var answerButton = GameObject.Instantiate(answerButtonPrototype);
        answerButton.transform.SetParent(transform);
        answerButton.transform.localScale = Vector3.one;
        answerButton.transform.position = transform.position;
        // Each button sits buttonDistance above the previous one, so the third lands at y = 180.
        answerButton.transform.localPosition = new Vector3(0, answerButtons.Count * buttonDistance);
        answerButton.SetActive(true);
        var answerButtonController = answerButton.GetComponent<UGUIDialogAnswerButton>();
        answerButtonController.Init(a);
        answerButtons.Add(answerButton);
      }

      // Center vertically
      foreach (var button in answerButtons)
      {
        // Shifts every button down by half the stack height: with three buttons at 0, 90 and 180
        // the shift is 90, giving -90, 0 and 90.
        button.transform.localPosition = new Vector3(0, button.transform.localPosition.y - buttonDistance * (answerButtons.Count - 1) / 2, 0);
      }

      iTween.ScaleFrom(gameObject, iTween.Hash(
        iTweenX.scale, myPanel.shakeScale,
        iTweenX.time, myPanel.shakeTime,
        iTweenX.easeType, iTween.EaseType.easeOutElastic
      ));
    }

    void DestroyExistingAnswerButtons()
    {
      foreach(var button in answerButtons)
      {
        Destroy(button);
      }
      answerButtons.Clear();
    }

    public void OnAudioClicked(DialogEntry answer)
    {
      AudioClip clip;
      if (!string.IsNullOrEmpty(answer.Hook))
        clip = myPanel.GetHookAudio(answer.Hook);
      else
        clip = myPanel.GetAudio(answer.GetCurrentAudioFilename());

      if (clip == null)
        Debug.LogErrorFormat("AudioClip not found for '{0}'", answer.GetCurrentAudioFilename());
      else
        myPanel.PlayAudio(clip, true);
    }
}
