/*
 * Shows one dialog answer's label and forwards its audio and answer clicks to the answer window
 * and the dialog controller. A hook answer shows the controller's hook text. Otherwise,
 * whitespace-only lines are removed, trailing whitespace is trimmed, and the short text is used
 * when the entry has one.
 */
using Lornevel.Story;
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Text.RegularExpressions;

public class UGUIDialogAnswerButton : MonoBehaviour
{
    public Text answerText;
    public UGUIAnswerWindow answerWindow;
    public UGUIDialogPanelController controller;

    private DialogEntry answer;

    public void Init(DialogEntry answer)
    {
      this.answer = answer;

      if (!string.IsNullOrEmpty(answer.Hook))
        answerText.text = controller.GetHookText(answer.Hook);
      else
      {
        string shortText = Regex.Replace(answer.ShortText, @"^\s*$\n", string.Empty, RegexOptions.Multiline).TrimEnd();
        string longText = Regex.Replace(answer.Text, @"^\s*$\n", string.Empty, RegexOptions.Multiline).TrimEnd();
        answerText.text = answer.HasShortText ? shortText : longText;
      }
    }

    void OnAudioClicked()
    {
      answerWindow.OnAudioClicked(answer);
    }

    void OnAnswerClicked()
    {
      controller.OnAnswerClicked(answer.Id);
    }
}
