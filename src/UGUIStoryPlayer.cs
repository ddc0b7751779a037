/*
 * Plays a bought story: Open shows its title and background, then a coroutine downloads the
 * story's asset bundle, takes the first AudioClip in it, pauses the background music, moves the
 * story camera and starts playback. isPaused is true from the start of loading, so leaving during
 * loading, playback or a pause asks for confirmation first. Stop restores the music and camera,
 * hides the panel and closes it after the camera tween time.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Lornevel;
using Lornevel.UI;
using Lornevel.Loca;

public class UGUIStoryPlayer : UGUIBasePanelController
{
	public Text titleLabel;
	public GameObject playButton;
    public GameObject pauseButton;
    public Image image;

	public StoryEntryBackground[] sprites;

	/// <summary>
	/// True while loading or while paused by the user; a load that ends early leaves it true.
	/// </summary>
	private bool isPaused = false;
	JSONObject storyData;
    StoryCamera storyCamera;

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

    public override bool BlurBackground
    {
        get
        {
            return false;
        }
    }
	
	// Utilizes the "param" field of the open method to send the story data
	public void Open(object param)
	{
		// Only a JSONObject param fills in the title and background.
		storyData = param as JSONObject;

		if (storyData != null)
        {
			titleLabel.text = storyData.GetString("title");
			StoryEntryBackground storyEntryBackground = sprites.FirstOrDefault(c => c.name == storyData.GetString("name"));
			if (storyEntryBackground != null)
			{
				image.sprite = storyEntryBackground.sprite;
			}
        }

		//download audioclip into audiosource
		playButton.SetActive (false);
		// Both buttons stay hidden until the clip starts in OnPlayClicked.
		pauseButton.SetActive (false);

		StartCoroutine (LoadStoryAudio ());
        // The scene camera is looked up by name each time the panel opens.
        storyCamera = GameObject.Find("StoryCamera").GetComponent<StoryCamera>();

        Actions.PressedButtonAction("StoryKnight");
	}

	//Gets the story metadata and the actual audioClip for the story.
	private IEnumerator LoadStoryAudio()
    {
		// Set before anything loads, so exiting during the download asks for confirmation.
		isPaused = true;
        string url = MusicManager.GetAudioBundleUrl(storyData.GetString("name"));

		//Make sure the asset bundle is downloaded before continuing
		yield return StartCoroutine(
			 MonoSingleton<AssetBundleManager>.Instance.DownloadAssetBundle(url));

		// Get the actual asset bundle
		AssetBundle storyBundle = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(url);
		if (storyBundle == null)
        {
            Debug.LogError($"Error getting story assetbundle {url}");
			yield break;
		}

        // Load the assets from the bundle
		AssetBundleRequest request = storyBundle.LoadAllAssetsAsync<AudioClip>();
		// Waits for the asynchronous load of every AudioClip in the bundle; only the first is
		// used.
		yield return request;

        Object[] clips = request.allAssets;
        if (clips.Length == 0)
        {
            Debug.LogErrorFormat("No audio clips in {0}", url);
            yield break;
        }

		AudioClip storyAudioClip = clips[0] as AudioClip;
        if (storyAudioClip == null)
        {
            Debug.LogErrorFormat("Error getting clip from {0}", url);
            yield break;
        }

        // Make sure the AudioClip is loaded
        while (storyAudioClip.loadState != AudioDataLoadState.Loaded &&
               storyAudioClip.loadState != AudioDataLoadState.Failed)
        {
            // Loops until the clip reports Loaded or Failed, asking it to load its data on each
            // pass.
            yield return storyAudioClip.LoadAudioData();
        }

        // A Failed state ends loading here.
        if (storyAudioClip.loadState != AudioDataLoadState.Loaded)
        {
            Debug.LogErrorFormat("Error getting audio from {0}", url);
            yield break;
        }
		
		GetComponent<AudioSource>().clip = storyAudioClip;
		// Story audio plays at the voices volume, not the music or effects volume.
		GetComponent<AudioSource>().volume = MonoSingleton<GameController>.Instance.VoicesVolume;
		MonoSingleton<GameController>.Instance.MusicMan.Pause();
		// The tween runs as a coroutine on the camera's object, so it does not depend on this
		// panel staying active.
		storyCamera.StartCoroutine(storyCamera.TweenToSceneCam());

		// Unload the content of the assetbundle and don't destroy already loaded objects
		MonoSingleton<AssetBundleManager>.Instance.Unload(url, false);

		// The bundle was unloaded with false, so the clip already taken from it stays usable;
		// playback now starts.
		OnPlayClicked();
	}

	public override void OnExitClicked()
	{
		// Asks before leaving whenever a story is loading, paused or playing; a story that has
		// finished closes at once.
		if (isPaused || GetComponent<AudioSource>().isPlaying)
        {
            string questionText = TextLocalization.Get("endStoryQuestion");
            MonoSingleton<UIController>.Instance.OpenPanel(
                "QuestionPanel",
                new QuestionPanelParams { Text = questionText },
                OnExitAnswered);
		}
		else
		{
			Stop ();
		}
	}

    private void OnExitAnswered(IPanelController controller)
    {
        UGUIQuestion question = controller as UGUIQuestion;
        if ((question != null) && (question.Answer == QuestionPanelAnswers.Yes))
        {
            Stop();
        }
    }

	private void Stop()
	{
        // Restore background music...
        MonoSingleton<GameController>.Instance.MusicMan.Resume();
        // Started on the camera's object because the next line deactivates this GameObject, which
        // would stop coroutines running on it.
        storyCamera.StartCoroutine(storyCamera.TweenToPlayerCam());
        gameObject.SetActive(false);
        // The panel closes after the camera tween time, once the camera has moved back.
        Invoke("CloseZePanel", storyCamera.TweenTime);
    }

    private void CloseZePanel()
    {
        // Calls the base close directly, so the confirmation in the override is skipped.
        base.OnExitClicked();
    }

    public void OnPauseClicked()
	{
        // Only a playing clip can be paused.
        if (GetComponent<AudioSource>().isPlaying)
        {
            isPaused = true;
            GetComponent<AudioSource>().Pause();
            playButton.SetActive(true);
            pauseButton.SetActive(false);
        }
	}

	public void OnPlayClicked()
    {
		// Does nothing before the clip is set or while it is already playing.
		if (GetComponent<AudioSource>().clip != null && !GetComponent<AudioSource>().isPlaying)
        {
			isPaused = false;
			GetComponent<AudioSource>().Play();
			playButton.SetActive(false);
            pauseButton.SetActive(true);
		}
	}
}
