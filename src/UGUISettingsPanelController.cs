/*
 * Fills the settings panel from the game, profile and quality settings when it starts, then writes
 * each slider change back to the GameController. Start is a coroutine: it sets all slider values
 * first and raises the started flag only after the profile picture has loaded, so the change
 * handlers ignore the value changes Start itself makes. Exit, logout and stop requests go through
 * a QuestionPanel whose answer comes back to a callback on this panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Networking;
using Lornevel.UI;

/// <summary>
/// In-game UI for the panel "Settings"
/// </summary>
public class UGUISettingsPanelController : UGUIBasePanelController
{
    /// <summary>
    /// All sliders in the screen
    /// </summary>
	public Slider effectsSlider;
	public Slider musicSlider;
    public Slider voicesSlider;
	public Slider qualitySlider;
    public Slider keyboardSlider;

    /// <summary>
    /// Stays false until Start has finished, including the profile picture load; every slider
    /// handler checks it, so slider moves before then change nothing.
    /// </summary>
    private bool started;
    private int nbQualitySettings;

    /// <summary>
    /// Label objects
    /// </summary>
    public Text usernameLabel;
	public Text coinLabel;
    public Text versionLabel;
	public Image profileTexture;

	public Texture2D defaultMaleProfileTexture;
	public Texture2D defaultFemaleProfileTexture;

	/// <summary>
	/// Objects that Start hides on mobile platforms.
	/// </summary>
	public GameObject[] disableOnMobile;
    public LoginChooseNamePopup changeNamePanel;

    public AudioClip closeSound;

    private const string ExitMessageKey = "DoYouWantToExit";
    private const string LogoutMessageKey = "DoYouWantToLogout";
    private const string VersionKey = "version";

    public override bool DestroyOnClose
    {
        get
        {
            return true;
        }
    }

    public override bool BlurBackground
    {
        get
        {
            return true;
        }
    }

    public override bool BlockBackgroundMouseClicks
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Use this for initialization
    /// </summary>
    IEnumerator Start()
    {
        // Disable some items in order to free up screen real estate.
        if (Application.isMobilePlatform)
        {
			DisableElementsForMobile ();
		}

		// Get quality level
		nbQualitySettings = QualitySettings.names.Length;

        // Set the values of UI elements
        effectsSlider.value = MonoSingleton<GameController>.Instance.EffectsVolume * effectsSlider.maxValue;
        // Each volume is stored as a fraction and shown scaled to its slider's range: a volume of
        // 0.5 on a slider with maxValue 10 shows 5, and the matching handler divides back to 0.5.
        voicesSlider.value = MonoSingleton<GameController>.Instance.VoicesVolume * voicesSlider.maxValue;
        musicSlider.value = MonoSingleton<GameController>.Instance.MusicVolume * musicSlider.maxValue;
        // The keyboard slider is a two-position switch, 0 when IsQuerty is true and 1 otherwise;
        // OnKeyboardSliderChange maps any value below 1 back to true.
        keyboardSlider.value = MonoSingleton<GameController>.Instance.IsQuerty ? 0 : 1;
        // Quality levels are indexed from 0, so with six named levels the slider runs from 0 to 5
        // and its value is the level index.
        qualitySlider.maxValue = nbQualitySettings - 1;
        qualitySlider.value = QualitySettings.GetQualityLevel();

        // Set username and coin labels from the profile
        usernameLabel.text = $"{MonoSingleton<ProfileMan>.Instance.Profile.Username},";
        coinLabel.text = MonoSingleton<ProfileMan>.Instance.Profile.NbCoins.ToString();

        versionLabel.text = $"{TextLocalization.Get(VersionKey)}: {VersionInfo.Version}";

        // Show Profile picture
        yield return StartCoroutine(MonoSingleton<GameController>.Instance.ProfilePicture.DoLoadIntoImage(profileTexture));

		// Set only after the picture coroutine completes; from here on the slider handlers write
		// user changes through.
		started = true;
	}

	private void DisableElementsForMobile ()
	{
        foreach (GameObject disableElement in disableOnMobile)
        {
            disableElement.SetActive(false);
        }
	}

	public void OnProfileClicked ()
	{
		// Opens the profile page in the external browser, outside the game.
		Application.OpenURL(PathInfo.DataURL + "profile/update");
	}

    public void OnTutorialClicked()
    {
        // Closes this panel before opening the tutorial, so it does not stay open underneath.
        MonoSingleton<UIController>.Instance.DestroyPanel(this.name);
        MonoSingleton<UIController>.Instance.OpenPanel("Tutorial");
    }

    public void OnChangeNameClicked()
    {
        // The popup reports the chosen name through the callback; only the label changes here,
        // with the same trailing comma Start uses.
        this.changeNamePanel.Show(
            newName =>
            {
                this.usernameLabel.text = $"{newName},";
            });
    }

    /// <summary>
    /// User settings changed, don't do this on Start
    /// </summary>
    public void OnEffectsSliderChange()
	{
		// Ignored until started is set, so value changes made during Start write nothing back.
		if (started)
        {
			MonoSingleton<GameController>.Instance.EffectsVolume = effectsSlider.value / effectsSlider.maxValue;
		}
	}

	public void OnMusicSliderChange()
	{
		if (started)
        {
			MonoSingleton<GameController>.Instance.MusicVolume = musicSlider.value / musicSlider.maxValue;
		}
	}

    public void OnVoicesSliderChange()
    {
        if (started)
        {
            MonoSingleton<GameController>.Instance.VoicesVolume = voicesSlider.value / voicesSlider.maxValue;
        }
    }

    public void OnKeyboardSliderChange()
    {
        if (started)
        {
            // Any value under 1 counts as QWERTY, so only the end position 1 turns it off.
            MonoSingleton<GameController>.Instance.IsQuerty = keyboardSlider.value < 1.0f;
        }
    }

    public void OnQualitySliderChange()
	{
		if (started)
        {
			// The slider value is a quality index; the cast drops any fraction.
			MonoSingleton<GameController>.Instance.SetUserQualitySetting((int)qualitySlider.value, false);
		}
    }

    public override void OnExitClicked()
    {
        // Plays the close sound through UIController before the base close logic runs.
        MonoSingleton<UIController>.Instance.OneShot(this.closeSound);

        base.OnExitClicked();
    }

    public void OnStopClicked()
    {
        // The question text is localized from ExitMessageKey, and OnExitAnswered is passed as the
        // callback that receives the question panel.
        string exitMessage = TextLocalization.Get(ExitMessageKey);
        MonoSingleton<UIController>.Instance.OpenPanel(
            "QuestionPanel",
            new QuestionPanelParams { Text = exitMessage },
            OnExitAnswered);
    }

    private void OnExitAnswered(IPanelController controller)
    {
        UGUIQuestion question = controller as UGUIQuestion;
        // A controller that is not a UGUIQuestion, or any answer other than Yes, leaves the game
        // running.
        if ((question != null) && (question.Answer == QuestionPanelAnswers.Yes))
        {
            Application.Quit();
        }
    }

    public void OnSwitchUserClicked()
    {
        string logoutMessage = TextLocalization.Get(LogoutMessageKey);
        MonoSingleton<UIController>.Instance.OpenPanel(
            "QuestionPanel",
            new QuestionPanelParams { Text = logoutMessage },
            OnLogoutAnswered);
    }

    public void OnLogoutAnswered(IPanelController controller)
    {
        UGUIQuestion question = controller as UGUIQuestion;
        if ((question != null) && (question.Answer == QuestionPanelAnswers.Yes))
        {
            // Resets the story state before closing this panel; any other answer changes nothing.
            MonoSingleton<GameController>.Instance.ResetStory();
            MonoSingleton<UIController>.Instance.DestroyPanel(this.name);
        }
    }
}
