using System;
using UnityEngine;

/// <summary>
/// Asks a new child to pick a boy or a girl avatar; the choice goes to the callback (true for a
/// boy).
/// </summary>
public class LoginChooseAvatarPopup : MonoBehaviour
{
    private Action<bool> _callBack;

    public void Show(Action<bool> callBack)
    {
        _callBack = callBack;
        gameObject.SetActive(true);
    }

    public void OnBoyClicked()
    {
        Choose(true);
    }

    public void OnGirlClicked()
    {
        Choose(false);
    }

    private void Choose(bool isMale)
    {
        gameObject.SetActive(false);
        Action<bool> callBack = _callBack;
        _callBack = null;
        if (callBack != null)
        {
            callBack(isMale);
        }
    }
}
