/*
 * Shows a modal message with Yes/No buttons, an OK button or an unclosable set of items, chosen by
 * the params' panel type, and can play voice audio with it. Open fills in the text and starts the
 * audio. A named clip is loaded from the current language's general audio bundle once the bundle
 * manager reports it loaded, while a direct clip plays at once. Each answer button records its
 * answer, which Answer exposes, and exits the panel. The panel is an overlay that blocks
 * background clicks, ignores Esc and is destroyed on close.
 */
using System.Collections;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Networking;
using Lornevel.UI;
using UnityEngine;
using UnityEngine.UI;

public class UGUIQuestion : UGUIBasePanelController
{
	public static string PanelName = "QuestionPanel";
	public Text textLabel;
	public QuestionPanelParams parameters;
	public GameObject[] yesNoItems;
	public GameObject[] okItems;
	public GameObject[] unclosableItems;
	private QuestionPanelAnswers answer;

	private string AudioBundleUrl
	{
		get
		{
			return string.Format("{0}/audiobundles/general.assetbundle", TextLocalization.CurrentLanguage);
		}
	}

	public QuestionPanelAnswers Answer
	{
		get
		{
			return answer;
		}
	}

	public override bool DestroyOnClose
	{
		get
		{
			return true;
		}
	}

	public override bool CanBeClosedWithEsc
	{
		get
		{
			return false;
		}
	}

	public override bool BlockBackgroundMouseClicks
	{
		get
		{
			return true;
		}
	}

	public override bool IsOverlay
	{
		get
		{
			return true;
		}
	}

	public void Open(object param)
	{
		parameters = (param as QuestionPanelParams);
		// Null params, or params of another type, leave the text, item groups and audio untouched.
		if (parameters != null)
		{
			SetupPanelType();
			textLabel.text = parameters.Text;
			// A profile with exactly one coin gets the singular word in the text.
			if (ProfileMan.HasProfile && MonoSingleton<ProfileMan>.Instance.Profile.NbCoins == 1)
			{
				textLabel.text = textLabel.text.Replace("kwetons", "kweton");
			}
			// A clip name takes precedence over a direct clip.
			if (!string.IsNullOrEmpty(parameters.ClipName))
			{
				StartCoroutine(PlayAudio());
			}
			else if (parameters.audioClip != null)
			{
				PlayAudio(parameters.audioClip, true);
			}
		}
	}

	private void SetupPanelType()
	{
		int i = 0;
		for (int yesNoCount = yesNoItems.Length; i < yesNoCount; i++)
		{
			// Each group is active only for its own type, so a type that matches none of them
			// hides all three groups.
			yesNoItems[i].SetActive(parameters.PanelType == QuestionPanelType.YesNo);
		}
		int j = 0;
		for (int okCount = okItems.Length; j < okCount; j++)
		{
			okItems[j].SetActive(parameters.PanelType == QuestionPanelType.Ok);
		}
		int k = 0;
		for (int unclosableCount = unclosableItems.Length; k < unclosableCount; k++)
		{
			unclosableItems[k].SetActive(parameters.PanelType == QuestionPanelType.Unclosable);
		}
	}

	public void OnYesClicked()
	{
		answer = QuestionPanelAnswers.Yes;
		OnExitClicked();
	}

	public void OnOKClicked()
	{
		answer = QuestionPanelAnswers.OK;
		OnExitClicked();
	}

	public void OnNoClicked()
	{
		answer = QuestionPanelAnswers.No;
		OnExitClicked();
	}

	private IEnumerator PlayAudio()
	{
		// Polls each frame until the bundle is reported loaded; the bundle can still come back
		// null, which is logged and ends the coroutine.
		while (!MonoSingleton<AssetBundleManager>.Instance.IsLoaded(AudioBundleUrl))
		{
			yield return null;
		}
		AssetBundle b = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(AudioBundleUrl);
		if (b == null)
		{
			Debug.LogError("Unable to load general audiobundle containing message audio", base.gameObject);
			yield break;
		}
		AudioClip clip = b.LoadAsset(parameters.ClipName, typeof(AudioClip)) as AudioClip;
		// A clip name not found in the bundle plays nothing; otherwise playback waits for the
		// clip's audio data to finish loading.
		if (!(clip == null))
		{
			while (clip.loadState != AudioDataLoadState.Loaded)
			{
				yield return null;
			}
			PlayAudio(clip, true);
		}
	}
}
