using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The message popup of the login screen: a title, a text and up to four answer buttons. A
/// button whose label is empty is hidden. The answer goes to the callback given with the message.
/// </summary>
public class LoginPopupMessage : MonoBehaviour
{
    /// <summary>
    /// The answers, in the order of the button labels ShowMessage takes.
    /// </summary>
    public enum LoginPopupResult
    {
        No,
        Yes,
        Exit,
        Close
    }

    public Text titleText;
    public Text messageText;

    /// <summary>
    /// The answer buttons, in LoginPopupResult order, and their labels.
    /// </summary>
    public GameObject[] buttons = new GameObject[4];
    public Text[] buttonLabels = new Text[4];

    private Action<LoginPopupResult> _callback;

    public void ShowMessage(Action<LoginPopupResult> callback, string title, string message, string noLabel, string yesLabel, string exitLabel, string closeLabel)
    {
        _callback = callback;

        if (titleText != null)
        {
            titleText.text = title;
        }
        if (messageText != null)
        {
            messageText.text = message;
        }

        string[] labels = { noLabel, yesLabel, exitLabel, closeLabel };
        for (int i = 0; i < labels.Length; i++)
        {
            if (buttons != null && i < buttons.Length && buttons[i] != null)
            {
                buttons[i].SetActive(!string.IsNullOrEmpty(labels[i]));
            }
            if (buttonLabels != null && i < buttonLabels.Length && buttonLabels[i] != null)
            {
                buttonLabels[i].text = labels[i];
            }
        }

        gameObject.SetActive(true);
    }

    public void OnNoClicked()
    {
        Answer(LoginPopupResult.No);
    }

    public void OnYesClicked()
    {
        Answer(LoginPopupResult.Yes);
    }

    public void OnExitClicked()
    {
        Answer(LoginPopupResult.Exit);
    }

    public void OnCloseClicked()
    {
        Answer(LoginPopupResult.Close);
    }

    /// <summary>
    /// The popup closes before the callback runs, so the callback may show the next message.
    /// </summary>
    private void Answer(LoginPopupResult result)
    {
        gameObject.SetActive(false);
        Action<LoginPopupResult> callback = _callback;
        _callback = null;
        if (callback != null)
        {
            callback(result);
        }
    }
}
