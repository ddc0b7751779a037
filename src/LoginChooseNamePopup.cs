/*
 * Shows a popup that asks for a name, sends its lowercase form to the profile manager, and waits
 * for the reply. On success it passes the name to the callback given to Show and hides itself. On
 * a taken or invalid name it switches the input to error styling and shows a localized message.
 * Show must run before SaveName, since it stores the callback and resets the styling.
 */
using System;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Networking;
using UnityEngine;
using UnityEngine.UI;

public class LoginChooseNamePopup : MonoBehaviour
{
    public InputField nameInput;
    public GameObject errorPopup;
    public Sprite normalInputFieldSprite;
    public Sprite errorInputFieldSprite;
    public Text errorText;
    public Color normalColorInput;
    public Color errorColorInput;
    private static readonly int NameCharacterLimit = 14;
    private Action<string> _callBack;

    private string Name
    {
        // Lowercases the typed text, so the request and the callback both get that form.
        get { return nameInput.text.ToLower(); }
    }

    public void Show(Action<string> callBack)
    {
        gameObject.SetActive(true);
        _callBack = callBack;
        nameInput.text = string.Empty;
        nameInput.image.sprite = normalInputFieldSprite;
        nameInput.textComponent.color = normalColorInput;
        nameInput.characterLimit = NameCharacterLimit;
        errorPopup.SetActive(false);
    }

    public void SaveName()
    {
        MonoSingleton<ProfileMan>.Instance.ChangeName(Name, OnNameChanged);
    }

    private void OnNameChanged(ProfileRequestData data)
    {
        // Read before the input is cleared below, which would make Name empty.
        string refName = Name;
        // Error values other than the three checked here change nothing on screen.
        if (data.Error == ProfileErrors.None)
        {
            nameInput.text = string.Empty;
            _callBack.Invoke(refName);
            Exit();
        }
        else if (data.Error == ProfileErrors.UsernameNotUnique)
        {
            ShowError("login_usernameused");
        }
        else if (data.Error == ProfileErrors.UsernameInvalid)
        {
            ShowError("login_usernameinvalid");
        }
    }

    private void ShowError(string error)
    {
        errorPopup.SetActive(true);
        nameInput.image.sprite = errorInputFieldSprite;
        nameInput.textComponent.color = errorColorInput;
        errorText.text = TextLocalization.Get(error);
    }

    public void Exit()
    {
        gameObject.SetActive(false);
    }
}
